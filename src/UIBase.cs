/*
 * Base UI component that lazily gathers all child transitions and shares one static UIRoot found
 * through GetComponentInParents across every instance. Each enable runs DoReset, an empty hook for
 * subclasses.
 */
using System;
using UnityEngine;
using elbeRo.UI.Transition;
[Obsolete("This will be removed sooner later, please don't use it anymore. Inherit from ITransitionContainer")]
[AddComponentMenu("")]
#pragma warning disable CS0618 // Type or member is obsolete
public class UIBase : CachedMonoBehaviour, IReset, ITransitionContainer, IUIBase {
#pragma warning restore CS0618
	public static UIRoot Root {get; private set;}
	public virtual AbstractTransition[] Transitions {get {
			// The array is cached after the first access, so transitions added later are missed;
			// inactive children are included.
			if(this.transitionsDoNotUseDirectly == null) {
				this.transitionsDoNotUseDirectly = this.GetComponentsInChildren<AbstractTransition>(true);
			}
			return this.transitionsDoNotUseDirectly;
		}
	}
	#pragma warning disable CS0618 // Type or member is obsolete
	AbstractTransition[] transitionsDoNotUseDirectly;
	#pragma warning restore CS0618
	Coroutine tweenCoroutine;
	protected override void Awake() {
		base.Awake();
		// Unity's bool check also treats a destroyed root as missing, so it is looked up again.
		if(!Root) {
			Root = this.gameObject.GetComponentInParents<UIRoot>();
		}
	}
	protected override void OnEnable() {
		base.OnEnable();
		if(!Root) {
			Root = this.gameObject.GetComponentInParents<UIRoot>();
		}
		this.DoReset();
	}
	protected virtual void OnDisable() {}
	public virtual void DoReset() {}
}
