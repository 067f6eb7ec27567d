/*
 * Plays a quest conversation step by step and ends either with a decision block or with the
 * EndDialog event. A cinematic step runs its script and advances when the script finishes. A
 * phrase step takes one bubble per phrase from the left or right pool and reveals the bubbles one
 * at a time. Every advance, whether from a button, a bubble click, a voice end, a timer or a
 * script, goes through OnNextBtnClick and its cooldown. ArrangeVisibleItems then picks which
 * bubbles stay on screen, and AnimateItems moves and fades them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flash;
using Flash.Controls;
using Flash.Utils;
using EventHelper = Flash.Utils.EventHelper;
using FlashView.Animations;
using FlashView.Screens;
using FlashView.Utils;
using Unity.Components.SoundsManager;
using Unity.Components.SoundsManager.Tools;
using UILocalization;
using ViewModel.Entities.Quests;
using ViewModel.Utils;

namespace FlashView.Controls.QuestControls
{
	internal class QuestDialog : Control
	{
		public event Action EndDialog;
		public event Action<int> DecisionSelected;
		
		private const float AnimationDuration = 0.4f;
		/// <summary>
		/// Only phrase bubbles count toward this limit; the decision block is placed without
		/// counting, so the last phrase can stay above it.
		/// </summary>
		private const int MaxVisibleBlockCount = 1;
		
		private readonly ObjectPool<QuestPhraseControl> _leftOrientalPortrets;
		private readonly ObjectPool<QuestPhraseControl> _rightOrientalPortrets;
		
		/// <summary>
		/// When _phraseIndex equals the current step's phrase count, all phrases have been passed
		/// and the decision block, stored right after the phrases in _visibleItems, is the current
		/// item.
		/// </summary>
		private int _stepIndex;
		private int _phraseIndex;
		
		private List<DialogStep> _questSteps;
		private List<Phrase> _currentStepPhrases;

		private readonly DisplayObjectTimer _phraseTimer;
		private Phrase _curPhrase;
		private IAudioSourceController _currentSound;
		private readonly ScriptPlayer _scriptPlayer;

		[Bind("item1")]
		private readonly QuestPhraseControl _leftPersonDialog = new QuestPhraseControl();

		[Bind("item2")]
		private readonly QuestPhraseControl _rightPersonDialog = new QuestPhraseControl();

		[Bind("choiceContainer")]
		private readonly QuestQuestionControl _questQuestion = new QuestQuestionControl();

		[Bind("right_btn")]
		private readonly Button _btnNext = new Button();

		[Bind("end_btn")]
		private readonly Button _btnScrollToEnd = new Button();

		[Bind("title")]
		private readonly TrimmedTooltipText _txtTitle = new TrimmedTooltipText();

		[Bind("shadow_mc")]
		private readonly MovieClip _shadow = new MovieClip();

		[Bind("dialogBack_mc")]
		private readonly ImageBox _dialogBack = new ImageBox();

		private readonly List<AnimatedQuestDialogControl> _visibleItems = new List<AnimatedQuestDialogControl>();
		private readonly List<DisplayObject> _fadeOutItems = new List<DisplayObject>();
		private readonly List<DisplayObject> _fadeInItems = new List<DisplayObject>();
		private float _bottomY;
		private bool _isNextBtnOnCooldown;
		private DateTime _btnLastTimeClick;
		/// <summary>
		/// Milliseconds that OnNextBtnClick stays blocked after an accepted advance; OnRender lifts
		/// the block.
		/// </summary>
		private int _clickDelay = 300;
		private readonly List<Decision> _finalDesicions = new List<Decision>();

		public QuestDialog(ScriptPlayer scriptPlayer)
		{
			// The timer starts with zero duration; SetScrollTimer sets each phrase's duration
			// before starting it, and when it expires it advances exactly as a click does.
			_phraseTimer = new DisplayObjectTimer(this, 0, OnNextBtnClick);
			this._scriptPlayer = scriptPlayer;
			// Each pooled bubble is a clone of a bound template with its side fixed; its
			// FrameClick handler is attached once, at creation, and stays across reuse.
			_leftOrientalPortrets = new ObjectPool<QuestPhraseControl>(() =>
			{
				var txt = DisplayObject.Instantiate<QuestPhraseControl>(_leftPersonDialog);
				txt.IsRight = false;
				txt.FrameClick += OnPhraseClicked;
				return txt;
			});

			_rightOrientalPortrets = new ObjectPool<QuestPhraseControl>(() =>
			{
				var txt = DisplayObject.Instantiate<QuestPhraseControl>(_rightPersonDialog);
				txt.IsRight = true;
				txt.FrameClick += OnPhraseClicked;
				return txt;
			});

			_btnNext.Click += (s, e) => OnNextBtnClick();
			_btnScrollToEnd.Click += (s, e) => ScrollToTheEnd();
		}

		protected override void Init()
		{
			base.Init();
			_rightPersonDialog.Visible = false;
			_leftPersonDialog.Visible = false;
			_questQuestion.Visible = false;
			_questQuestion.Alpha = 0;
			_questQuestion.DecisionSelected += index => EventHelper.Invoke(DecisionSelected, index);
			_dialogBack.SizeMode = ImageSizeMode.AutoSize;
			_btnNext.TooltipText = TextResources.TooltipQuestDialogGoNextPhrase;
			_btnScrollToEnd.TooltipText = TextResources.TooltipQuestDialogGoToTheEnd;
			_shadow.MouseChildren = _shadow.MouseEnabled = false;
			// Bubbles stack upward from this bottom edge, so it is measured after AutoSize is set.
			_bottomY = _dialogBack.Y + _dialogBack.Height;

			Render += OnRender;
		}

		private void OnRender(object sender, Event e)
		{
			// Polled on every render: once _clickDelay ms, e.g. 300, have passed since the last
			// accepted advance, the cooldown is lifted and the buttons are refreshed.
			if (!_isNextBtnOnCooldown) return;
			if ((DateTime.UtcNow - _btnLastTimeClick).TotalMilliseconds >= _clickDelay)
			{
				_isNextBtnOnCooldown = false;
				ButtonDelayAnimation.StopDelayAnimation(_btnNext);
				UpdateButtonsState();
			}
		}

		private void OnPhraseClicked()
		{
			// Same condition that hides the next button: while the decision block is current, a
			// bubble click cannot skip past the choice.
			if (_stepIndex == _questSteps.Count - 1 && _phraseIndex == _currentStepPhrases.Count && _finalDesicions.Count != 0)
				return;
			OnNextBtnClick();
		}

		public void ScrollToTheEnd()
		{
			if (_finalDesicions.Count == 0)
			{
				_fadeInItems.Clear();
				EventHelper.Invoke(EndDialog);
				return;
			}
			// With decisions, the indices are pointed at the decision block and the items already
			// filled are laid out again; no new step is filled here.
			_stepIndex = _questSteps.Count - 1;
			_phraseIndex = _currentStepPhrases.Count;

			UpdateDialogPhrases();
		}

		private void UpdateButtonsState()
		{
			if (_questSteps == null || _questSteps.Count == 0)
			{
				_btnNext.Enabled = false;
				_btnScrollToEnd.Enabled = false;
				return;
			}
			_btnNext.Visible = _currentStepPhrases != null && !(_stepIndex == _questSteps.Count - 1 && _phraseIndex == _currentStepPhrases.Count && _finalDesicions.Count != 0);
			_btnNext.Enabled = !_isNextBtnOnCooldown;
			_btnScrollToEnd.Enabled = _currentStepPhrases != null && _phraseIndex < _currentStepPhrases.Count;
		}

		private void OnNextBtnClick()
		{
			// The guard also covers timer, voice and script callbacks, so any advance arriving
			// within _clickDelay ms of the previous one is dropped.
			if (_isNextBtnOnCooldown) return;
			_isNextBtnOnCooldown = true;
			_btnLastTimeClick = DateTime.UtcNow;
			ButtonDelayAnimation.PlayDelayAnimation(_btnNext);
			UpdateButtonsState();
			StopAllSounds();
			// A cinematic step has no phrases, so advancing moves straight to the next step, or,
			// after the last step, shows the decisions or ends the dialog.
			if (_questSteps.Count != 0 && _stepIndex >= 0 && _stepIndex < _questSteps.Count && _questSteps[_stepIndex] is DialogStepCinematic)
			{
				if (_stepIndex + 1 < _questSteps.Count)
				{
					_stepIndex++;
					_phraseIndex = 0;
					FillDialogStep(_questSteps[_stepIndex]);
				}
				else if (_finalDesicions.Count != 0)
				{
					// The cinematic leaves no laid-out items, so the decision block is shown directly.
					_questQuestion.Y = _bottomY - _questQuestion.Height;
					_questQuestion.Visible = true;
					GeneralAnimations.Fade(_questQuestion, AnimationDuration, 0, 1);
				}
				else
				{
					ScrollToTheEnd();
				}
				return;
			}
			if (_currentStepPhrases == null)
			{
				return;
			}
			// Passing the final phrase of the final step goes through ScrollToTheEnd, which ends
			// the dialog or shows the decisions.
			if (_stepIndex == _questSteps.Count - 1 && _phraseIndex == _currentStepPhrases.Count - 1)
			{
				ScrollToTheEnd();
				return;
			}
			if (_phraseIndex + 1 < _currentStepPhrases.Count)
			{
				_phraseIndex++;
				UpdateDialogPhrases();
			}
			else if (_stepIndex + 1 < _questSteps.Count)
			{
				_phraseIndex = 0;
				_stepIndex++;
				FillDialogStep(_questSteps[_stepIndex]);
			}
			else
			{
				if (_finalDesicions.Count == 0) return;
				_phraseIndex = _currentStepPhrases.Count;
				UpdateDialogPhrases();
			}
		}

		/// <summary>
		/// The step list and decisions are kept; only the indices, the sound, the timer and the
		/// shown items are cleared.
		/// </summary>
		public void Reset()
		{
			_stepIndex = 0;
			_phraseIndex = 0;
			_phraseTimer.Stop();
			_currentStepPhrases = null;
			_curPhrase = null;
			StopAllSounds();

			foreach (var item in _visibleItems)
			{
				if (item is QuestPhraseControl)
				{
					ReleaseObject((QuestPhraseControl)item);
				}
				item.Alpha = 0;
				item.Visible = false;
			}

			_visibleItems.Clear();
		}

		public void ShowDialogSteps(List<DialogStep> questSteps)
		{
			ShowDialogSteps(questSteps, new List<Decision>());
		}

		/// <summary>
		/// Decisions are copied into _finalDesicions. With no steps, the buttons are disabled and
		/// any decisions fade in at once.
		/// </summary>
		public void ShowDialogSteps(List<DialogStep> questSteps, List<Decision> finalDecisions)
		{
			_questSteps = questSteps;
			_finalDesicions.Clear();
			_finalDesicions.AddRange(finalDecisions);
			_questQuestion.SetDecisions(_finalDesicions);
			_questQuestion.Visible = false;
			if (_questSteps == null || _questSteps.Count == 0)
			{
				UpdateButtonsState();
				if (_finalDesicions.Count != 0)
				{
					_questQuestion.Visible = true;
					GeneralAnimations.Fade(_questQuestion, AnimationDuration, 0, 1);
				}
				return;
			}
			FillDialogStep(_questSteps[0]);
		}

		private void FillDialogStep(DialogStep dialogStep)
		{
			// The previous step's bubbles return to their pools before the new step takes any; the
			// question control is not pooled, so it is only hidden.
			foreach (var item in _visibleItems)
			{
				if (item is QuestPhraseControl)
				{
					ReleaseObject((QuestPhraseControl)item);
				}
				item.Visible = false;
			}
			GeneralAnimations.FadeGroup(_visibleItems, AnimationDuration, 0);
			_visibleItems.Clear();

			_fadeInItems.Clear();
			_fadeOutItems.Clear();
			// A cinematic with an empty script advances at once; otherwise the script's finish
			// callback advances. _currentStepPhrases is not changed for a cinematic.
			var dialogStepCinematic = dialogStep as DialogStepCinematic;
			if (dialogStepCinematic != null)
			{
				if (!string.IsNullOrEmpty(dialogStepCinematic.CinematicScript))
				{
					_scriptPlayer.Play(dialogStepCinematic.CinematicScript, true, OnNextBtnClick);
				}
				else
				{
					OnNextBtnClick();
				}
				return;
			}
			var dialogStepPhrases = dialogStep as DialogStepPhrases;
			// A phrase step without phrases shows nothing and leaves the indices as they are.
			if (dialogStepPhrases == null || dialogStepPhrases.Phrases.Count == 0)
				return;
			_currentStepPhrases = dialogStepPhrases.Phrases;
			_txtTitle.Text = dialogStepPhrases.LocationName;
			_dialogBack.Image = dialogStepPhrases.BackImage;
			FillStepVisibleItems(_currentStepPhrases);
		}

		private void FillStepVisibleItems(IEnumerable<Phrase> phrases)
		{
			foreach (var phrase in phrases)
			{
				var item = GetQuestPhraseControl(phrase.IsRightOriented);
				item.SetPhrase(phrase);
				_visibleItems.Add(item);
				item.Visible = false;
				// Moving each bubble to the top of the child list draws later phrases over earlier
				// ones.
				SetChildIndex(item, NumChildren - 1);
			}
			// The decision block is appended to every step's items, but ArrangeVisibleItems
			// reaches it only when _phraseIndex equals the phrase count.
			if (_finalDesicions.Count != 0)
			{
				_visibleItems.Add(_questQuestion);
				_questQuestion.Visible = false;
			}
			foreach (var visibleItem in _visibleItems)
			{
				// All items start bottom-aligned; ArrangeVisibleItems then assigns the YPos values
				// that Move uses.
				visibleItem.Y = _bottomY - visibleItem.Height;
			}

			UpdateDialogPhrases();
		}

		private void UpdateDialogPhrases()
		{
			if (_currentStepPhrases == null)
				return;
			UpdateButtonsState();
			_fadeOutItems.Clear();
			_fadeInItems.Clear();
			if (_visibleItems.Count == 0)
			{
				return;
			}

			ArrangeVisibleItems(_fadeOutItems, _fadeInItems);
			// SetScrollTimer is passed as the final callback, so a phrase's voice or timer starts
			// only after its fade-in.
			AnimateItems(_fadeOutItems, _fadeInItems, SetScrollTimer);
		}

		private void SetScrollTimer()
		{
			// Nothing is scheduled while the decision block is current.
			if (_phraseIndex >= _currentStepPhrases.Count)
				return;

			var phrase = _currentStepPhrases[_phraseIndex];

			_phraseTimer.Stop();
			// The timer is already stopped, so a repeated call for the same phrase cancels its
			// timer without replaying its voice.
			if (_curPhrase == phrase) return;
			_curPhrase = phrase;

			if (phrase == null) return;
			if (!string.IsNullOrEmpty(phrase.Sound))
			{
				// A voice advances the dialog when it ends; if no controller comes back, the
				// Duration timer is used instead, and a Duration of zero or less waits for the
				// user.
				_currentSound = Sound.PlayVoice(phrase.Sound, OnNextBtnClick);
				if (_currentSound != null) return;
			}
			if (phrase.Duration > 0)
			{
				_phraseTimer.Duration = phrase.Duration;
				_phraseTimer.Start();
			}
		}

		public void StopAllSounds()
		{
			if (_currentSound != null)
				_currentSound.Stop();
		}

		private void ArrangeVisibleItems(List<DisplayObject> fadeOutItems, List<DisplayObject> fadeInItems)
		{
			// Items are walked from newest to oldest and stacked upward. Example with four
			// phrases, _phraseIndex 2 and _bottomY 500: item 3 is still ahead and fades out at the
			// bottom; item 2, height 80, goes to 420, fades in and fills the single slot; items 1
			// and 0 are placed just above 420 and fade out.
			var itemYPos = _bottomY;
			var visibleVisibleCount = 0;

			for (int i = _visibleItems.Count - 1; i >= 0; i--)
			{
				if (i > _phraseIndex)
				{
					fadeOutItems.Add(_visibleItems[i]);
					_visibleItems[i].YPos = _bottomY - _visibleItems[i].GetControlHeight();
				}
				else if (visibleVisibleCount == MaxVisibleBlockCount)
				{
					fadeOutItems.Add(_visibleItems[i]);
					_visibleItems[i].YPos = itemYPos - _visibleItems[i].GetControlHeight();
				}
				else if (visibleVisibleCount > MaxVisibleBlockCount)
				{
					fadeOutItems.Add(_visibleItems[i]);
				}
				else
				{
					// An item is faded out together with the item directly below it, but only once
					// something has already been placed lower down.
					var hasInvisibleTop = itemYPos != _bottomY;
					var itemForRemoveBelow = i < _visibleItems.Count - 1 && fadeOutItems.Contains(_visibleItems[i + 1]);
					if (hasInvisibleTop && itemForRemoveBelow)
					{
						fadeOutItems.Add(_visibleItems[i]);
					}
					else
					{
						// An item whose top would rise above the template bubble's Y fades out
						// instead of overflowing.
						var itemOutOfBorder = itemYPos - _visibleItems[i].GetControlHeight() < _leftPersonDialog.Y;
						if (itemOutOfBorder)
						{
							fadeOutItems.Add(_visibleItems[i]);
						}
						else
						{
							_visibleItems[i].YPos = itemYPos - _visibleItems[i].GetControlHeight();
							fadeInItems.Add(_visibleItems[i]);
							itemYPos = _visibleItems[i].YPos;
							// The decision block does not use up the slot, so the last phrase can
							// be placed above it.
							if (!(_visibleItems[i] is QuestQuestionControl))
							{
								visibleVisibleCount++;
							}
						}
					}
				}
			}
		}

		private void AnimateItems(List<DisplayObject> fadeOutItems, List<DisplayObject> fadeInItems, Action finishAnimationCallback)
		{
			// Fade-outs start at once; fade-ins start when the first item's Move finishes, and the
			// final callback follows their fade.
			Action fadeInAction = () =>
			{
				foreach (var item in fadeInItems)
				{
					item.Visible = true;
				}

				GeneralAnimations.FadeGroup<DisplayObject>(fadeInItems, AnimationDuration, 1, c => { finishAnimationCallback(); });
				fadeInItems.Clear();
			};

			GeneralAnimations.FadeGroup(fadeOutItems, AnimationDuration, 0);
			fadeOutItems.Clear();

			var playFade = true;
			// Only the first Move gets the callback, so the fade-in runs once per layout rather
			// than once per item.
			Action<DisplayObject> moveCallback = d => { fadeInAction(); };

			foreach (var visibleItem in _visibleItems)
			{
				visibleItem.Move(AnimationDuration, playFade ? moveCallback : null);
				playFade = false;
			}
		}

		/// <summary>
		/// The side flag set at creation sends the bubble back to the pool it came from.
		/// </summary>
		private void ReleaseObject(QuestPhraseControl visibleItem)
		{
			if (visibleItem.IsRight)
			{
				_rightOrientalPortrets.ReleaseObject(visibleItem);
			}
			else
			{
				_leftOrientalPortrets.ReleaseObject(visibleItem);
			}
		}

		private QuestPhraseControl GetQuestPhraseControl(bool rightOriental)
		{
			return rightOriental ? _rightOrientalPortrets.GetNew() : _leftOrientalPortrets.GetNew();
		}
	}
}
