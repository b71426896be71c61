using UnityEngine;

namespace MergeAndRun
{
    public class Protocol_Set : MonoBehaviour
    {
    }
}
