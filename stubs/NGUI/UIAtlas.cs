// Stand-in for NGUI's sprite atlas: the type only, as the drop handlers take one unread.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
