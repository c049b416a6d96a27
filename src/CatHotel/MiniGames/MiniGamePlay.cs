/*
 * Runs the cat's play mini-game. On entry it moves the cat into the playroom, unless it came from
 * petting, and saves the pose it had. Dropping a teaser, laser pointer or smasher tool first
 * passes an energy check. SetPlayState then launches the matching sub mini-game behind a shutter
 * transition, and Update forwards ticks to that sub game. SubMiniGameFinished puts the cat back at
 * the playroom node and returns to Selection, while OnExit restores the saved pose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CatHotel.UI;
using elbeRo.UI.Menu;

namespace CatHotel.MiniGames
{
	[Serializable]
	public class MiniGamePlay : AbstractCatMiniGame
	{
		/// <summary>
		/// CheckStart reads the Energy entry of this set as the cost of starting; the Fun entry has
		/// no explicit value here.
		/// </summary>
		[SerializeField, Header( "Value Changes" )]
		private MiniGameCatPropertiesChange valueChanges = new MiniGameCatPropertiesChange
		{
			data = new MiniGameCatPropertiesChange.Data[]
			{
				new MiniGameCatPropertiesChange.Data { target = CatPropertyType.Energy, value = -20 },
				new MiniGameCatPropertiesChange.Data { target = CatPropertyType.Fun }
			}
		};
		/// <summary>
		/// Has the same energy cost as valueChanges but adds 5 Fun; it is exposed as
		/// FavoriteToyValueBonus.
		/// </summary>
		[SerializeField]
		private MiniGameCatPropertiesChange favoriteValueChanges = new MiniGameCatPropertiesChange
		{
			data = new MiniGameCatPropertiesChange.Data[]
			{
				new MiniGameCatPropertiesChange.Data { target = CatPropertyType.Energy, value = -20 },
				new MiniGameCatPropertiesChange.Data { target = CatPropertyType.Fun, value = 5 }
			}
		};

		private MiniGamePlayState currentPlayState;
		public MiniGamePlayState CurrentPlayState { get { return currentPlayState; } }

		/// <summary>
		/// Set by StartSubMiniGame and cleared inside SubMiniGameFinished's shutter callback; null
		/// means no sub game is active.
		/// </summary>
		private AbstractSubMiniGame<CatAgent> currentSubMiniGame;

		/// <summary>
		/// Last target position is use if player select continue game from any other menu different than CatBox menu
		/// </summary>
		private Vector3 lastTargetPosition;
		/// <summary>
		/// Last target rotation is use if player select continue game from any other menu different than CatBox menu
		/// </summary>
		private Quaternion lastTargetRotation;

		/// <summary>
		/// Petting is only allowed while the player is choosing a toy, not while a sub game runs.
		/// </summary>
		public override bool CanPet { get { return currentPlayState == MiniGamePlayState.Selection; } }

		public MiniGameCatPropertiesChange ValueChanges { get { return valueChanges; } }

		public MiniGameCatPropertiesChange FavoriteToyValueBonus { get { return favoriteValueChanges; } }

		public AbstractSubMiniGame<CatAgent> CurrentSubMiniGame { get { return currentSubMiniGame; } }

		public override void OnEnter( System.Object context = null, Action onCompleted = null )
		{
			base.OnEnter( context );
			SetPlayState( MiniGamePlayState.Selection );

			cachedTarget.Animation.StopAllAnimations();

			// A cat coming from petting is already in the playroom, so its pose is neither saved
			// nor changed, and the pose saved on an earlier entry stays for OnExit to use.
			if ( !( context is UI.UIMiniGamePet ) && !( context is MiniGamePet ) )
			{
				lastTargetPosition = cachedTarget.cachedTransform.position;
				lastTargetRotation = cachedTarget.cachedTransform.rotation;

				Playroom playroom = DecorationManager.Instance.Playroom;
				playroom.OverviewDecorationEnabled = false;

				cachedTarget.SetWalkableLayer( CatAgent.WalkableLayer.Playroom );
				cachedTarget.Warp( playroom.CatAttachNode.position, playroom.CatAttachNode.rotation );
			}

			cachedTarget.SetState( CatState.MiniGamePlay );
			cachedTarget.Animation.EnablePlay();

			// A tired cat plays the belly-lying animation on top of the play animation.
			if ( cachedTarget.IsTired )
				cachedTarget.Animation.EnableLayBelly();

			// base.OnEnter is called without onCompleted, so the callback fires only here, after
			// all setup.
			if ( onCompleted != null )
				onCompleted();
		}

		public override void Update()
		{
			base.Update();

			// Between Initialize and Start, and after the sub game stops, IsRunning is false and
			// ticks are not forwarded.
			if ( currentSubMiniGame != null && currentSubMiniGame.IsRunning )
				currentSubMiniGame.Update();
		}

		public override void OnExit( IMiniGame target = null )
		{
			if ( target != null )
			{
				// The cat stays in the playroom for petting, so there is no warp and the
				// decoration is left as it is; SetPlayState also tells the UI about the reset.
				if ( target is MiniGamePet )
				{
					cachedTarget.Animation.EnablePlay( false );
					cachedTarget.Animation.EnableLayBelly( false );
					SetPlayState( MiniGamePlayState.Selection );
					base.OnExit( target );
				}
				else
				{
					Playroom playroom = DecorationManager.Instance.Playroom;
					playroom.OverviewDecorationEnabled = true;

					// Both branches set the same walkable layers; only the cat state differs.
					if ( cachedTarget.IsInsideCatBox )
					{
						cachedTarget.SetWalkableLayer( CatAgent.WalkableLayer.Mainroom | cachedTarget.CatBoxLayer );
						cachedTarget.SetState( CatState.CatBox );
					}
					else
					{
						cachedTarget.SetWalkableLayer( CatAgent.WalkableLayer.Mainroom | cachedTarget.CatBoxLayer );
						cachedTarget.SetState( CatState.Wander );
					}
					// Returns the cat to the pose saved in OnEnter.
					cachedTarget.Warp( lastTargetPosition, lastTargetRotation );

					cachedTarget.Animation.EnablePlay( false );
					cachedTarget.Animation.EnableLayBelly( false );

					// Assigned directly instead of through SetPlayState, so the UI menu is not
					// told of this change.
					currentPlayState = MiniGamePlayState.Selection;
					base.OnExit( target );
				}
			}
			else
				Debug.LogWarning( "leaving minigame play without a target" );
		}

		/// <summary>
		/// Order of steps: cancel tutorial animations, bind the sub game, hide the play menu, cover
		/// the screen, call Initialize with the camera and node while covered, uncover, then
		/// OnEnter and finally Start. So the camera switch happens under the shutter, and Start
		/// runs only after OnEnter completes.
		/// </summary>
		private void StartSubMiniGame( AbstractSubMiniGame<CatAgent> subMiniGame, Camera targetCamera, Transform catAttachNode )
		{
			TutorialManager.CancelTutorialAnimations();

			currentSubMiniGame = subMiniGame;
			currentSubMiniGame.ParentMiniGame = this;
			currentSubMiniGame.SetTarget( cachedTarget );

			MenuManager.Instance.DeactivateMenu( "MiniGamePlay" );
			UIShutterMask.Instance.Show( showCallback: delegate ()
			{
				currentSubMiniGame.Initialize( targetCamera, catAttachNode );
				UIShutterMask.Instance.Hide( delegate ()
				{
					currentSubMiniGame.OnEnter( this, delegate ()
					{
						currentSubMiniGame.Start();
					} );
				} );
			}, animate: true );
		}

		/// <summary>
		/// Picks the success sound or the failed-subgoal sound from the sub game's result.
		/// </summary>
		public void PlaySubMiniGameFinishedSound( bool success )
		{
			if ( success )
				PlaySuccessAudio();
			else
				PlaySubGoalFailedAudio();
		}

		/// <summary>
		/// onShutterComplete runs under the covered screen before the camera is restored and
		/// currentSubMiniGame is cleared. The play menu and the Selection state return only after
		/// the shutter hides.
		/// </summary>
		public void SubMiniGameFinished( Action onShutterComplete = null )
		{
			Playroom playroom = DecorationManager.Instance.Playroom;
			UIShutterMask.Instance.Show( showCallback: delegate ()
			{
				if ( onShutterComplete != null )
					onShutterComplete();

				IsometricCamera.Instance.ApplyCamera( playroom.RoomCamera );

				cachedTarget.Warp( playroom.CatAttachNode.position, playroom.CatAttachNode.rotation );

				if ( cachedTarget.IsTired )
					cachedTarget.Animation.EnableLayBelly();

				// Clearing it here stops Update from forwarding ticks.
				currentSubMiniGame = null;
				UIShutterMask.Instance.Hide( delegate ()
				{
					MenuManager.Instance.ActivateMenu( "MiniGamePlay", deactivationType: elbeRo.UI.Menu.MenuDeactivationType.Deactivate );
					SetPlayState( MiniGamePlayState.Selection );
				} );
			}, animate: true );
		}

		/// <summary>
		/// This drop does not start the game. It opens the tool selection menu on the teaser
		/// category, with MiniGamePlay as the menu to go back to; StartTeaserGame takes the chosen
		/// item.
		/// </summary>
		public void OnTeaserDrop( UIAtlas atlas, string spriteName )
		{
			if ( CheckStart( cachedTarget ) == MiniGameStartError.None )
			{
				UIToolSelection.Instance.Category = ToolSelectionCategory.Teaser;
				UIToolSelection.Instance.PreviousMenuName = "MiniGamePlay";
				MenuManager.Instance.ActivateMenu( "ToolSelection", deactivationType: elbeRo.UI.Menu.MenuDeactivationType.Deactivate );
				if ( subgoalSucceededAudio )
					AudioManager.Play( subgoalSucceededAudio );
			}
			else
				cachedTarget.UI.ShowEmotion( CatEmotion.Tired );
		}

		/// <summary>
		/// The selected item is stored before the check, so it stays set even when the cat is too
		/// tired. Returns true only when the teaser sub game was started.
		/// </summary>
		public bool StartTeaserGame( TeaserItemType selectedTeaser )
		{
			MiniGamePlayTeaser playTeaser = MiniGameManager.GetMiniGame<MiniGamePlayTeaser>();
			playTeaser.SelectedTeaserItem = selectedTeaser;

			if ( CheckStart( cachedTarget ) == MiniGameStartError.None )
			{
				SetPlayState( MiniGamePlayState.Teaser );
				return true;
			}
			else
				cachedTarget.UI.ShowEmotion( CatEmotion.Tired );

			return false;
		}

		/// <summary>
		/// Unlike the teaser, this tool starts its sub game right after the check passes.
		/// </summary>
		public void OnLaserpointerDrop( UIAtlas atlas, string spriteName )
		{
			if ( CheckStart( cachedTarget ) == MiniGameStartError.None )
			{
				SetPlayState( MiniGamePlayState.Laserpointer );
				if ( subgoalSucceededAudio )
					AudioManager.Play( subgoalSucceededAudio );
			}
			else
				cachedTarget.UI.ShowEmotion( CatEmotion.Tired );
		}

		public void OnSmasherDrop( UIAtlas atlas, string spriteName )
		{
			if ( CheckStart( cachedTarget ) == MiniGameStartError.None )
			{
				SetPlayState( MiniGamePlayState.Smasher );
				if ( subgoalSucceededAudio )
					AudioManager.Play( subgoalSucceededAudio );
			}
			else
				cachedTarget.UI.ShowEmotion( CatEmotion.Tired );
		}

		/// <summary>
		/// Stores the state, runs its action, then notifies the UI menu if one exists. Selection
		/// does nothing beyond that notification.
		/// </summary>
		private void SetPlayState( MiniGamePlayState state )
		{
			currentPlayState = state;
			Playroom playroom = DecorationManager.Instance.Playroom;
			switch ( currentPlayState )
			{
				case MiniGamePlayState.Selection:
					break;
				case MiniGamePlayState.Teaser:
					StartSubMiniGame( MiniGameManager.GetMiniGame<MiniGamePlayTeaser>(), playroom.TeaserCamera, playroom.CatAttachNodeTeaser );
					break;
				case MiniGamePlayState.Laserpointer:
					StartSubMiniGame( MiniGameManager.GetMiniGame<MiniGamePlayLaserpointer>(), playroom.LaserpointerCamera, playroom.CatAttachNodeLaserpointer );
					break;
				case MiniGamePlayState.Smasher:
					StartSubMiniGame( MiniGameManager.GetMiniGame<MiniGamePlaySmasher>(), playroom.SmasherCamera, playroom.CatAttachNodeSmasher );
					break;
				case MiniGamePlayState.Complete:
					MenuManager.Instance.DeactivateMenu( "MiniGamePlay" );
					// The callback checks the cat object still exists, then hands it to the cat
					// box mini-game if it is inside a box, or otherwise to the outside mini-game.
					Complete( ( miniGame ) =>
					{
						if ( cachedTarget )
						{
							if(cachedTarget.IsInsideCatBox)
							{
								MiniGameManager.Instance.StartMiniGame( MiniGameManager.GetMiniGame<MiniGameCatBox>(), cachedTarget.CatBox );
							}
							else
							{
								MiniGameManager.Instance.StartMiniGame( MiniGameManager.GetMiniGame<MiniGameOutside>(), cachedTarget );
							}
						}
					} );
					break;
			}

			if ( UIMenuSingleton<UIMiniGamePlay>.Instance )
				UIMenuSingleton<UIMiniGamePlay>.Instance.OnMiniGamePlayStateChanged( currentPlayState );
		}

		/// <summary>
		/// Example: with Energy 15 and a cost of -20, 15 + -20 = -5 &lt; 0 gives ToTired; with
		/// Energy 20 the sum is 0 and the start is allowed. A null target returns None.
		/// </summary>
		public override MiniGameStartError CheckStart( IMiniGameTarget target, object context = null )
		{
			MiniGameStartError error = MiniGameStartError.None;

			CatAgent catAgent = (CatAgent)target;
			if ( catAgent )
			{
				int energyValue = valueChanges.GetValue( CatPropertyType.Energy );
				if ( catAgent.Record.Energy + energyValue < 0 )
					error |= MiniGameStartError.ToTired;
			}

			return error;
		}

		/// <summary>
		/// Activates the play menu, then turns the cat toward the main camera with 0.2 passed as
		/// the turn argument. It yields one frame at a time until the turn callback fires, whatever
		/// reachedTarget is, before calling onCompleted.
		/// </summary>
		protected override IEnumerator StartSequence( Action onCompleted )
		{
			MenuManager.Instance.ActivateMenu( "MiniGamePlay", deactivationType: elbeRo.UI.Menu.MenuDeactivationType.Deactivate );

			bool wait = true;
			cachedTarget.TurnTowards( Camera.main.transform.position, 0.2f, delegate ( bool reachedTarget ) { wait = false; } );

			while ( wait )
				yield return null;

			if ( onCompleted != null )
				onCompleted();
		}
	}
}
