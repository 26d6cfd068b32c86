// Stand-in for the analytics SDK's component: there is no analytics service here, so it does nothing.
using UnityEngine;

public class TalkingDataBehaviour : MonoBehaviour
{
}
