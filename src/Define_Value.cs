using UnityEngine;
 
/// <summary>
/// An empty holder that declares no fields or methods.
/// </summary>
public class Define_Value
{


}
