// Stand-in for Unity Standard Assets' GrayscaleEffect image effect: draws nothing, only its enabled flag is kept.
using UnityEngine;

public class GrayscaleEffect : MonoBehaviour
{
}
