using UnityEngine;

namespace MergeAndRun
{
    public class IRVManager : MonoBehaviour
    {
    }
}
