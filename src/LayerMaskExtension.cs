using UnityEngine;

// test if a layer contains a mask - e.g. if ( this.gameObject.layer.ContainsLayer( unityLayerMaskObject ) )
public static class LayerMaskExtension
{
	// the expression is ( & != 0 ) for success, ( & == 0 ) for fail
	public static bool ContainsLayer( this LayerMask mask, int layer )
	{
		// Layer must be 0..31; e.g. layer 3 tests bit value 8.
		return ( mask.value & (1 << layer) ) != 0;
	}
}
