// Plain stand-in of the waypoint-walker asset that moves the civilians along their paths: it walks
// nothing; the game only stops its coroutines when a civilian is run over.
using UnityEngine;

public class hoMove : MonoBehaviour
{
}
