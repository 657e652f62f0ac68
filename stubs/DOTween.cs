// Stand-in for DOTween: linear DOScale and DOLocalMove tweens, advanced by the Unity stand-in's
// frames from a hidden [DOTween] object, as DOTween runs its tweens from one.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {

	public class Tweener {
		internal Vector3 from;
		internal Vector3 to;
		internal float duration;
		internal float elapsed;
		internal Action<Vector3> setter;

		// Moves toward the end by dt and ends exactly on it; true once done.
		internal bool Advance(float dt){
			elapsed += dt;
			if(elapsed >= duration){
				setter(to);
				return true;
			}
			setter(from + (to - from) * (elapsed / duration));
			return false;
		}
	}

	public static class ShortcutExtensions {
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration){
			return DOTweenComponent.Add(target.localScale, endValue, duration, v => target.localScale = v);
		}
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration){
			return DOTweenComponent.Add(target.localPosition, endValue, duration, v => target.localPosition = v);
		}
	}

	class DOTweenComponent : MonoBehaviour {
		static DOTweenComponent instance;
		List<Tweener> tweens = new List<Tweener>();

		internal static Tweener Add(Vector3 from, Vector3 to, float duration, Action<Vector3> setter){
			if(!instance){
				instance = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
			}
			Tweener t = new Tweener { from = from, to = to, duration = duration, setter = setter };
			instance.tweens.Add(t);
			return t;
		}
		void Update () {
			tweens.RemoveAll(t => t.Advance(Time.deltaTime));
		}
	}
}
