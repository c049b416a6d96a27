/*
 * Runs the medical room mini game, in which a cat is checked in, treated, or walked through the
 * tutorial. OnEnter saves where the cat should return and moves it into the room. StartSequence
 * then opens the menu that fits the mini game type. Drops of the analyze tool or a medicine start
 * a timed coroutine, and its callback moves the game to the Complete state. SetMedicalState is the
 * hub: it kills any running coroutine, cancels drags, runs the completion logic and notifies the
 * UI. OnExit warps the cat back and resets the state.
 */
using System;
using System.Collections;

using UnityEngine;

using elbeRo.UI.Menu;

using CatHotel.GlobalQuests;
using CatHotel.Managers;
using CatHotel.UI;

namespace CatHotel.MiniGames
{
    /// <summary>
    /// The mini game type and the medical state together decide what each entry point does, and
    /// both can change while the game is running.
    /// </summary>
    [Serializable]
    public sealed class MiniGameMedical : AbstractCatMiniGame
    {
        /// <summary>
        /// Raised only for accepted drops: when no medical coroutine is running and, for medicines,
        /// when the medicine matches the cat's health status.
        /// </summary>
        [NonSerialized]
        public Action OnMedicalDropped;

        /// <summary>
        /// The sounds play only when assigned. The analyze sound plays only for an accepted drop,
        /// but each medicine sound plays on every drop, even one HandleMedicineDrop ignores.
        /// </summary>
        [SerializeField]
        AudioObject analyzeToolSound;
        [SerializeField]
        AudioObject treatSyringeSound;
        [SerializeField]
        AudioObject treatEarsSound;
        [SerializeField]
        AudioObject treatPillsSound;

        /// <summary>
        /// The defaults are Energy -15 and Health +30. CheckStart uses the energy entry to refuse a
        /// start, and the Treatment completion scales the health entry by the medical item's boost.
        /// </summary>
        [Header("Value Changes")]
        [SerializeField]
        MiniGameCatPropertiesChange valueChanges = new MiniGameCatPropertiesChange()
        {
            data = new MiniGameCatPropertiesChange.Data[] {
                new MiniGameCatPropertiesChange.Data() { target = CatPropertyType.Energy, value = -15 },
                new MiniGameCatPropertiesChange.Data() { target = CatPropertyType.Health, value = 30 }
            }
        };

        /// <summary>
        /// This is the pose OnExit warps the cat back to. It is set only on OnEnter's warping
        /// branch, so entering from a pet game keeps the pose saved earlier.
        /// </summary>
        Vector3 lastTargetPosition;
        Quaternion lastTargetRotation;
        /// <summary>
        /// Acts as a busy flag: drops are ignored while it is non-null. Only SetMedicalState clears
        /// it, so it stays set after the coroutine ends until the state changes.
        /// </summary>
        Coroutine medicalCoroutine;
        MiniGameMedicalState currentMedicalState = MiniGameMedicalState.None;

        /// <summary>
        /// Can change during a session: Tutorial becomes CheckIn when the game is re-entered from a
        /// pet game, and CheckIn becomes Treatment when the check-in finds the cat unhealthy.
        /// </summary>
        MedicalMiniGameType miniGameType = MedicalMiniGameType.Treatment;
        public MiniGameMedicalState CurrentMedicalState => currentMedicalState;
        /// <summary>
        /// Selects which medical item MiniGameItemManager returns when the Treatment bonus is
        /// computed.
        /// </summary>
        private MedicalItemType currentItemSet = MedicalItemType.Default;
        public MedicalMiniGameType MedicalMiniGameType
        {
            get => miniGameType;
            set => miniGameType = value;
        }

        public MedicalItemType CurrentItemSet
        {
            get => currentItemSet; set => currentItemSet = value;
        }

        /// <summary>
        /// There are two entry paths. Coming from a pet game (the context is UIMiniGamePet or
        /// MiniGamePet), the cat is already in the room and only turns. Otherwise it warps onto the
        /// room's attach node. onCompleted runs synchronously at the end.
        /// </summary>
        public override void OnEnter(object context = null, Action onCompleted = null)
        {
            base.OnEnter(context);
            cachedTarget.Animation.StopAllAnimations();
            var room = DecorationManager.Instance.Medicalroom;

            if (!(context is UIMiniGamePet) && !(context is MiniGamePet))
            {
                SetMedicalState(MiniGameMedicalState.None);
                var targetRotation = room.CatAttachNode.rotation;

                switch (miniGameType)
                {
                    // In the tutorial, the return pose is the cat box's position with its rotation
                    // turned 180 degrees about Y. The cat faces a fixed 300 degrees about Y
                    // instead of the node's rotation.
                    case MedicalMiniGameType.Tutorial:

                        lastTargetPosition = cachedTarget.CatBox.cachedTransform.position;
                        lastTargetRotation = Quaternion.Euler(cachedTarget.CatBox.cachedTransform.rotation.eulerAngles + new Vector3(0, 180, 0));

                        targetRotation = Quaternion.Euler(Vector3.up * 300);
                        break;
                    case MedicalMiniGameType.CheckIn:

                        // Check-in sends the cat back to its box's default spot rather than to
                        // where it stood.
                        lastTargetPosition = cachedTarget.CatBox.DefaultCatPosition.position;
                        lastTargetRotation = cachedTarget.CatBox.DefaultCatPosition.rotation;
                        break;
                    case MedicalMiniGameType.Treatment:

                        lastTargetPosition = cachedTarget.cachedTransform.position;
                        lastTargetRotation = cachedTarget.cachedTransform.rotation;
                        break;
                }
                cachedTarget.Warp(room.CatAttachNode.position, targetRotation);
            }
            else
            {
                // The cat turns toward a point one unit in front of the attach node.
                var directionPosition = room.CatAttachNode.position + room.CatAttachNode.forward;
                cachedTarget.TurnTowards(directionPosition, 0.3f);

                // After a detour to the pet game, the tutorial goes on as a check-in, so the next
                // StartSequence takes the CheckIn branch.
                if (miniGameType == MedicalMiniGameType.Tutorial)
                {
                    MedicalMiniGameType = MedicalMiniGameType.CheckIn;
                }
            }

            cachedTarget.SetState(CatState.MiniGameMedical);
            cachedTarget.Animation.EnableMedical(true);

            onCompleted?.Invoke();
        }

        /// <summary>
        /// Leaving for a pet game keeps the cat in the room, so the medical state, the saved pose
        /// and the tutorial handler all stay; only the medical and nervous animations are turned
        /// off. Any other exit restores the cat fully.
        /// </summary>
        public override void OnExit(IMiniGame target = null)
        {
            if (target != null && target is MiniGamePet)
            {
                TutorialManager.CancelTutorialAnimations();
                cachedTarget.Animation.EnableMedical(false);
                cachedTarget.Animation.EnableNervous(false);

                base.OnExit(target);
                return;
            }

            cachedTarget.Warp(lastTargetPosition, lastTargetRotation);
            // During the ChoresOne tutorial step the cat goes into the CatBox state even when it
            // is not inside its box.
            if (cachedTarget.IsInsideCatBox || TutorialManager.Instance.CurrentTutorialStep == TutorialStep.ChoresOne)
            {
                cachedTarget.SetState(CatState.CatBox);
            }
            else
            {
                cachedTarget.SetState(CatState.Wander);
            }
            cachedTarget.Animation.EnableMedical(false);
            cachedTarget.Animation.EnableNervous(false);

            // Resetting to None also kills a pending coroutine, cancels drags and notifies the UI
            // before the handler is detached.
            SetMedicalState(MiniGameMedicalState.None);
            TutorialManager.Instance.onTutorialStepChanged -= HandleTutorialStepChangedEvent;
            base.OnExit(target);
        }

        /// <summary>
        /// Public way into Treating, which also starts the nervous animation.
        /// </summary>
        public void StartTreatment()
        {
            SetMedicalState(MiniGameMedicalState.Treating);
        }

        /// <summary>
        /// Killing the old coroutine first keeps a stale animation callback from calling this
        /// method again later. The UI is notified last, after the state-specific work has run.
        /// </summary>
        void SetMedicalState(MiniGameMedicalState state)
        {
            if (medicalCoroutine != null)
            {
                medicalCoroutine.KillCoroutine();
                medicalCoroutine = null;
            }

            currentMedicalState = state;

            switch (CurrentMedicalState)
            {
                case MiniGameMedicalState.None:
                case MiniGameMedicalState.CheckIn:
                    CancelDragAndDrop();
                    break;
                case MiniGameMedicalState.Treating:
                    cachedTarget.Animation.EnableNervous(true);
                    CancelDragAndDrop();
                    break;
                case MiniGameMedicalState.Complete:
                    CancelDragAndDrop();

                    switch (miniGameType)
                    {
                        case MedicalMiniGameType.CheckIn:

                            // An unhealthy cat is not completed after check-in; the game is
                            // restarted as a Treatment instead. The state stays Complete, which is
                            // not None, so StartSequence goes straight to Treating rather than to
                            // tool selection. The early return skips the UI notification.
                            if (cachedTarget.Record.HealthStatus != CatHealthType.Healthy)
                            {
                                miniGameType = MedicalMiniGameType.Treatment;

                                Start();
                                return;
                            }
                            MenuManager.Instance.DeactivateMenu("MiniGameMedical");

                            // The callback checks cachedTarget because the cat object may be gone
                            // by the time completion finishes.
                            Complete(miniGame =>
                            {
                                if (cachedTarget)
                                {
                                    cachedTarget.CatBox.UpdateBlackBoard();
                                    cachedTarget.CatBox.UpdateAutomatics();

                                    cachedTarget.Record.CheckInComplete = true;
                                    cachedTarget.Record.MedicalTreatmentAvailable = false;

                                    // In the ChoresOne tutorial the cat may walk the main room and
                                    // its box layer, and it enters its box. Otherwise the manager
                                    // is asked to start a mini game with no game given.
                                    if (TutorialManager.Instance.CurrentTutorialStep == TutorialStep.ChoresOne)
                                    {
                                        cachedTarget.SetWalkableLayer(CatAgent.WalkableLayer.Mainroom | cachedTarget.CatBoxLayer);
                                        cachedTarget.CatBox.EnterCatBox();
                                    }
                                    else
                                    {
                                        MiniGameManager.Instance.StartMiniGame(null, cachedTarget);
                                    }
                                }
                            });
                            break;
                        case MedicalMiniGameType.Treatment:

                            MenuManager.Instance.DeactivateMenu("MiniGameMedical");

                            // The cloned values are the ones changed, so the bonus never alters
                            // the serialized defaults.
                            var achievedValues = this.valueChanges.Clone();
                            var medicalItem = MiniGameItemManager.Instance.GetMedicalItem(currentItemSet);
                            if (medicalItem.HasBonusEffect)
                            {
                                var healthValue = valueChanges.GetValue(CatPropertyType.Health);
                                switch (medicalItem.ItemBoostType)
                                {
                                    case BoostType.SingleBoost:
                                        // The bonus is a percentage of the base health. For
                                        // example, a bonus of 150 turns 30 into RoundToInt(30 *
                                        // 1.5) = 45. A boost type that is not listed keeps the
                                        // base value.
                                        healthValue = Mathf.RoundToInt(healthValue * (singleBonus / 100f));
                                        break;
                                    case BoostType.DoubleBoost:
                                        healthValue = Mathf.RoundToInt(healthValue * (doubleBonus / 100f));
                                        break;
                                    case BoostType.TripleBoost:
                                        healthValue = Mathf.RoundToInt(healthValue * (tripleBonus / 100f));
                                        break;
                                    case BoostType.QuadraBoost:
                                        healthValue = Mathf.RoundToInt(healthValue * (quadraBonus / 100f));
                                        break;
                                }

                                achievedValues.SetValue(CatPropertyType.Health, healthValue);
                            }
                            

                            // Quest progress is reported only after the values have been applied,
                            // inside the apply callback.
                            MiniGameCatPropertiesChange.ApplyValuesToCat(cachedTarget.Record, achievedValues, true, false, delegate()
                            {
                                GlobalQuestManager.Instance.ProcessValueChange(GlobalQuestTargetType.PlayMinigame, 1, 2, MiniGameType.Medical.ToString());

                                // Handle end
                                Complete(miniGame =>
                                {
                                    if (cachedTarget)
                                    {
                                        cachedTarget.Record.MedicalTreatmentAvailable = false;
                                        // A treatment reached before check-in was completed also
                                        // finishes the check-in bookkeeping and lets the manager
                                        // choose the next game. Otherwise the cat returns to the
                                        // cat box game if it is inside its box, or else to the
                                        // outside game.
                                        if (!cachedTarget.Record.CheckInComplete)
                                        {
                                            cachedTarget.CatBox.UpdateBlackBoard();
                                            cachedTarget.CatBox.UpdateAutomatics();

                                            cachedTarget.Record.CheckInComplete = true;

                                            MiniGameManager.Instance.StartMiniGame(null, cachedTarget);
                                        }
                                        else if (cachedTarget.IsInsideCatBox)
                                        {
                                            MiniGameManager.Instance.StartMiniGame(MiniGameManager.GetMiniGame<MiniGameCatBox>(), cachedTarget.CatBox);
                                        }
                                        else
                                        {
                                            MiniGameManager.Instance.StartMiniGame(MiniGameManager.GetMiniGame<MiniGameOutside>(), cachedTarget);
                                        }
                                    }
                                });
                            });
                            break;
                    }
                    break;
            }

            // The UI is notified only when the medical UI instance exists.
            if (UIMiniGameMedical.Instance)
            {
                UIMiniGameMedical.Instance.OnMiniGameMedicalStateChanged(currentMedicalState);
            }
        }

        /// <summary>
        /// Cancels any drag in progress so that an item picked up in the old state cannot be
        /// dropped into the new one.
        /// </summary>
        void CancelDragAndDrop()
        {
            if (UIDragAndDropItemExtended.Current)
            {
                UIDragAndDropItemExtended.Current.Cancel();
            }
        }

        /// <summary>
        /// Ignored while a medical coroutine is running, so drops made while the cat file dialog is
        /// open do nothing. The tutorial moves from CheckIn to CatFile. After one second the cat
        /// file opens, and closing it completes the game.
        /// </summary>
        public void OnAnalyzeToolDrop(UIAtlas atlas, string spriteName)
        {
            if (medicalCoroutine == null)
            {
                OnMedicalDropped?.Invoke();

                if (analyzeToolSound)
                {
                    AudioManager.Play(analyzeToolSound, null);
                }
                TutorialManager.CancelTutorialAnimations();

                if (TutorialManager.Instance.CurrentTutorialStep == TutorialStep.CheckIn)
                {
                    TutorialManager.Instance.CurrentTutorialStep = TutorialStep.CatFile;
                }
                medicalCoroutine = Coroutine.Create(PlayCheckInAnimation(delegate
                {
                    UICatFileDialog.Instance.Show(cachedTarget.Record, true, delegate
                    {
                        SetMedicalState(MiniGameMedicalState.Complete);
                    });
                }));
            }
        }

        public void OnVaccinationDrop(UIAtlas atlas, string spriteName)
        {
            HandleMedicineDrop(CatHealthType.Vaccination);

            if (treatSyringeSound)
            {
                AudioManager.Play(treatSyringeSound, null);
            }
        }

        public void OnWormAttackDrop(UIAtlas atlas, string spriteName)
        {
            HandleMedicineDrop(CatHealthType.WormAttack);

            if (treatPillsSound)
            {
                AudioManager.Play(treatPillsSound, null);
            }
        }

        public void OnEarMitesDrop(UIAtlas atlas, string spriteName)
        {
            HandleMedicineDrop(CatHealthType.EarMites);

            if (treatEarsSound)
            {
                AudioManager.Play(treatEarsSound, null);
            }
        }

        /// <summary>
        /// Tutorial animations are cancelled on every drop. A drop counts only if it matches the
        /// cat's HealthStatus; for example, the vaccination drop on a cat with EarMites is
        /// otherwise ignored. After the animation, a player who has not yet watched the treatment
        /// tutorial sees one mentor message about an unhealthy cat before completion.
        /// </summary>
        void HandleMedicineDrop(CatHealthType medicalType)
        {
            TutorialManager.CancelTutorialAnimations();
            if (medicalCoroutine == null && cachedTarget.Record.HealthStatus == medicalType)
            {
                OnMedicalDropped?.Invoke();

                medicalCoroutine = Coroutine.Create(PlayAnimation(medicalType, true, delegate
                {
                    cachedTarget.Animation.EnableNervous(false);
                    // When this message is shown, the early return leaves completion to the
                    // message box's close callback.
                    if (!TutorialManager.Instance.WatchedTreatmentTutorial && cachedTarget.Record.HealthStatus != CatHealthType.Healthy)
                    {
                        Action onClose = delegate
                        {
                            TutorialManager.Instance.WatchedTreatmentTutorial = true;
                            SetMedicalState(MiniGameMedicalState.Complete);
                        };

                        UIMentorMessageBox.Instance.Show(Localizer.Get("Tutorial.Message.Sickness.5"), 1, false, onClose, null, null);

                        return;
                    }
                    SetMedicalState(MiniGameMedicalState.Complete);
                }));
            }
        }

        /// <summary>
        /// Each listed health type plays its treatment animation and waits two seconds. Any other
        /// type calls onComplete at once.
        /// </summary>
        IEnumerator PlayAnimation(CatHealthType medicalType, bool correct, Action onComplete = null)
        {
            switch (medicalType)
            {
                case CatHealthType.EarMites:

                    cachedTarget.Animation.TreatEars();
                    yield return new WaitForSeconds(2f); 
                    break;

                case CatHealthType.WormAttack:

                    cachedTarget.Animation.TreatPills();
                    yield return new WaitForSeconds(2f); 
                    break;

                case CatHealthType.Vaccination:

                    cachedTarget.Animation.TreatSyringe();
                    yield return new WaitForSeconds(2f);
                    break;
            }

            onComplete?.Invoke();
        }

        /// <summary>
        /// A fixed one-second pause before the check-in callback runs.
        /// </summary>
        IEnumerator PlayCheckInAnimation(Action onComplete = null)
        {
            yield return new WaitForSeconds(1f);
            onComplete?.Invoke();
        }

        /// <summary>
        /// Only CatAgent targets are checked; any other target gets None. For example, energy 10
        /// plus the change -15 gives -5, so the start is refused as ToTired, while energy 15 gives
        /// 0 and is allowed.
        /// </summary>
        public override MiniGameStartError CheckStart(IMiniGameTarget target, object context = null)
        {
            var error = MiniGameStartError.None;
            if (target is CatAgent catAgent)
            {
                var energyChange = valueChanges.GetValue(CatPropertyType.Energy);
                if (catAgent.Record.Energy + energyChange < 0)
                {
                    error |= MiniGameStartError.ToTired;
                }
            }

            return error;
        }

        /// <summary>
        /// Waits one frame, then opens the UI for the current type. onCompleted is invoked once the
        /// branch has made its menu request; this coroutine does not wait for the menu callbacks.
        /// </summary>
        protected override IEnumerator StartSequence(Action onCompleted)
        {
            yield return null;

            switch (miniGameType)
            {
                case MedicalMiniGameType.Tutorial:

                    MenuManager.Instance.ActivateMenu("TutorialView", delegate
                    {
                        UIShutterMask.Instance.Hide(delegate
                        {
                            // FirstAppStart defaults to true when the preference is unset. On the
                            // first start the first tutorial shows at once; on later starts the
                            // player is asked whether to skip it. The flag is then cleared for
                            // every later start.
                            if (!PlayerPrefsManager.GetBool("FirstAppStart", true))
                            {
                                UIMessageBoxYesNo.Instance.Show(string.Empty, "Tutorial.Skip.Request", MessageBoxButtons.Yes | MessageBoxButtons.No, delegate
                                {
                                    TutorialManager.Instance.SkipTutorial();
                                }, delegate
                                {
                                    ShowFirstTutorial();
                                });
                            }
                            else
                            {
                                ShowFirstTutorial();
                            }

                            PlayerPrefsManager.SetBool("FirstAppStart", false, null);
                        });
                    });
                    break;
                case MedicalMiniGameType.CheckIn:
                    // During the CheckIn tutorial step the mentor messages come first, and they
                    // set the CheckIn state and open the menu when they finish.
                    if (TutorialManager.Instance.CurrentTutorialStep == TutorialStep.CheckIn)
                    {
                        ShowCheckInTutorial();
                    }
                    else
                    {
                        SetMedicalState(MiniGameMedicalState.CheckIn);
                        MenuManager.Instance.ActivateMenu("MiniGameMedical", delegate
                        {
                            UIShutterMask.Instance.Hide();
                        });
                    }
                    break;

                case MedicalMiniGameType.Treatment:

                    // The state is already set here after the check-in chain (Complete) or after
                    // StartTreatment (Treating), so treatment goes on directly. A fresh start with
                    // None first lets the player choose a medical tool.
                    if (currentMedicalState != MiniGameMedicalState.None)
                    {
                        SetMedicalState(MiniGameMedicalState.Treating);
                        MenuManager.Instance.ActivateMenu("MiniGameMedical", delegate
                        {
                            TutorialManager.Instance.CurrentTutorialStep = TutorialManager.Instance.CurrentTutorialStep;
                        });
                    }
                    else
                    {
                        UIToolSelection.Instance.Category = ToolSelectionCategory.Medical;
                        UIToolSelection.Instance.PreviousMenuName = "MiniGameMedical";

                        MenuManager.Instance.ActivateMenu("ToolSelection", delegate
                        {
                            // The shutter is hidden only when it is not already in the middle of
                            // hiding.
                            if (!UIShutterMask.Instance.IsHiding)
                            {
                                UIShutterMask.Instance.Hide();
                            }
                        });
                    }
                    break;
            }

            onCompleted?.Invoke();
        }

        /// <summary>
        /// Shows the petting swipe only when all three hold: the tutorial view is the current menu,
        /// the mentor box is hiding, and the new step is Petting.
        /// </summary>
        private void HandleTutorialStepChangedEvent(TutorialStep step)
        {
            if (MenuManager.Instance.CurrentMenu is UITutorialView
                && UIMentorMessageBox.Instance.IsHiding
                && step == TutorialStep.Petting)
            {
                ShowPettingTutorial();
            }
        }

        void ShowFirstTutorial()
        {
            // The handler is added once, however often the first tutorial is shown; leaving the
            // game removes it.
            TutorialManager.Instance.onTutorialStepChanged -= HandleTutorialStepChangedEvent;
            TutorialManager.Instance.onTutorialStepChanged += HandleTutorialStepChangedEvent;

            var room = DecorationManager.Instance.Medicalroom;
            // The tap hint is placed at the cat's screen position as seen by the medical room's
            // camera.
            var nodePosition = TutorialManager.TransformWorldObjectPosition(cachedTarget.cachedTransform, room.Camera, null);

            TutorialManager.ShowTutorialTap(nodePosition, -1, 0);
        }

        /// <summary>
        /// The swipe hint goes back and forth between the first two tutorial nodes, so
        /// CatTutorialNodes must hold at least two entries.
        /// </summary>
        void ShowPettingTutorial()
        {
            var room = DecorationManager.Instance.Medicalroom;
            var nodes = room.CatTutorialNodes;
            var positions = new[] {
            TutorialManager.TransformWorldObjectPosition(nodes[0], room.Camera, null),
            TutorialManager.TransformWorldObjectPosition(nodes[1], room.Camera, null),
            TutorialManager.TransformWorldObjectPosition(nodes[0], room.Camera, null),
            TutorialManager.TransformWorldObjectPosition(nodes[1], room.Camera, null),
        };
            TutorialManager.ShowTutorialSwipe(positions, true, 1f, -1, 1f);
        }

        /// <summary>
        /// Shows two mentor messages in a row; the first has the mentor's name substituted. The
        /// state becomes CheckIn and the medical menu opens only after the second message is
        /// closed.
        /// </summary>
        void ShowCheckInTutorial()
        {
            var messageBox = UIMentorMessageBox.Instance;

            Action onDone = delegate
            {
                messageBox.ShowNewMessage(Localizer.Get("Tutorial.Message.Intro.3"), 1, false, delegate
                {
                    SetMedicalState(MiniGameMedicalState.CheckIn);
                    MenuManager.Instance.ActivateMenu("MiniGameMedical");
                });
            };

            messageBox.Show(Localizer.Get("Tutorial.Message.Intro.1").Substitute("{MENTORNAME}", Localizer.Get("Mentor.Name")), 1, false, null, null, onDone);
        }
    }
}
