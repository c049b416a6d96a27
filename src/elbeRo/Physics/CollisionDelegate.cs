/*
 * Turns Unity's collision callbacks on this object into C# events that fire only for colliding
 * objects matching a layer mask or a tag. Awake records which of the two filters are switched on.
 * Each callback then raises its event when it has subscribers and the other object passes either
 * active filter.
 */
using UnityEngine;

namespace elbeRo.Physics
{
	[AddComponentMenu("ELBERO/Physics/CollisionDelegate")]
    public class CollisionDelegate : CachedMonoBehaviour
    {
        public delegate void CollisionDel(Collision collision);

        [elbeRo.Attributes.Tag]
        [SerializeField]
        public string targetTag = string.Empty;
    
        [SerializeField]
        public LayerMask targetLayerMask = -1;

        private bool useLayer = false;
        private bool useTag = false;

        public event CollisionDel CollisionEnter;
        public event CollisionDel CollisionExit;
        public event CollisionDel CollisionStay;

        protected override void Awake()
        {
            base.Awake();
            // Only the on/off state is cached here, so clearing or filling the tag or mask after
            // Awake does not switch a filter.
            useTag = !string.IsNullOrEmpty(targetTag);
            useLayer = (targetLayerMask.value != 0);
        }

        #region Collison messages

        void OnCollisionEnter(Collision collison)
        {
            if (CollisionEnter != null)
            {
                // The two filters are combined with OR, so matching either one is enough; with an
                // empty tag and a zero mask no event ever fires.
                if ((useLayer && LayerMaskExtension.ContainsLayer(targetLayerMask, collison.gameObject.layer)) ||
                    (useTag && collison.gameObject.CompareTag(targetTag)))
                {
                    CollisionEnter(collison);
                }
            }
        }

        void OnCollisionExit(Collision collison)
        {
            if (CollisionExit != null)
            {
                if ((useLayer && LayerMaskExtension.ContainsLayer(targetLayerMask, collison.gameObject.layer)) ||
                    (useTag && collison.gameObject.CompareTag(targetTag)))
                {
                    CollisionExit(collison);
                }
            }
        }

        void OnCollisionStay(Collision collison)
        {
            if (CollisionStay != null)
            {
                // Unity sends this every physics step while contact lasts, so the filter runs that
                // often.
                if ((useLayer && LayerMaskExtension.ContainsLayer(targetLayerMask, collison.gameObject.layer)) ||
                    (useTag && collison.gameObject.CompareTag(targetTag)))
                {
                    CollisionStay(collison);
                }
            }
        }

        #endregion
    }
}
