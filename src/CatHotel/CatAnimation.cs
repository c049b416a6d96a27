/*
 * Drives the cat's Animator through named parameters. Bools hold looping poses that the Enable
 * methods switch one at a time, and triggers fire the one-off treatment moves.
 */
using UnityEngine;

namespace CatHotel
{
	/// <summary>
	/// The cat's animations, as parameters of its Animator.
	/// </summary>
	public class CatAnimation : CachedMonoBehaviour
	{
		/// <summary>
		/// Only these four bools are cleared by StopAllAnimations; the treatment triggers are not
		/// in the list.
		/// </summary>
		static readonly string[] states = { "Play", "LayBelly", "Medical", "Nervous" };

		public Animator animator;

		public void StopAllAnimations()
		{
			foreach ( string state in states )
				animator.SetBool( state, false );
		}

		public void EnablePlay( bool enable = true ) { animator.SetBool( "Play", enable ); }

		public void EnableLayBelly( bool enable = true ) { animator.SetBool( "LayBelly", enable ); }

		public void EnableMedical( bool enable ) { animator.SetBool( "Medical", enable ); }

		public void EnableNervous( bool enable ) { animator.SetBool( "Nervous", enable ); }

		public void TreatEars() { animator.SetTrigger( "TreatEars" ); }

		public void TreatPills() { animator.SetTrigger( "TreatPills" ); }

		public void TreatSyringe() { animator.SetTrigger( "TreatSyringe" ); }
	}
}
