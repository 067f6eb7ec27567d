/*
 * A control that slides vertically from its current Y to YPos over a given duration and then calls
 * back; subclasses can override GetControlHeight.
 */
using System;
using Flash;
using Flash.Controls;
using FlashView.Animations;
using ViewModel.Entities.Quests;

namespace FlashView.Controls.QuestControls
{
	internal class AnimatedQuestDialogControl : Control
	{
		public AnimatedQuestDialogControl()
		{ }

		public void Move(float duration, Action<DisplayObject> callback) 
		{
			GeneralAnimations.SlideVerticaly(this, duration, Y, YPos, callback);
		}

		public float YPos { get; set; }

		public virtual float GetControlHeight()
		{
			return Height;
		}
	}
}
