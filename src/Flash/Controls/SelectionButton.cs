namespace Flash.Controls
{
	/// <summary>
	/// A toggle button of a group: the selection buttons with the same GroupContainer, found
	/// inside it, keep one of them checked. Checking one unchecks the others (without a
	/// GroupContainer, the others of its parent: the map choice panel's buttons rely on that); a
	/// click checks a button with a GroupContainer, AutoCheck or not, and leaves a checked one
	/// checked.
	/// </summary>
	public class SelectionButton : ToggleButton
	{
		public DisplayObjectContainer GroupContainer { get; set; }

		public override bool Checked
		{
			get { return base.Checked; }
			set
			{
				base.Checked = value;
				if (value && Group != null)
				{
					UncheckOthers(Group);
				}
			}
		}

		internal override bool ChecksOnClick
		{
			get { return GroupContainer != null || base.ChecksOnClick; }
		}

		internal override void CheckByClick()
		{
			Checked = GroupContainer != null || !Checked;
		}

		private DisplayObjectContainer Group
		{
			get { return GroupContainer ?? Parent; }
		}

		private void UncheckOthers(DisplayObjectContainer container)
		{
			foreach (DisplayInstance instance in container.Children)
			{
				SelectionButton other = instance.DisplayObject as SelectionButton;
				if (other != null && other != this && other.Group == Group && other.Checked)
				{
					other.Checked = false;
				}
				DisplayObjectContainer child = instance.DisplayObject as DisplayObjectContainer;
				if (child != null)
				{
					UncheckOthers(child);
				}
			}
		}

		internal override void CopyStateFrom(DisplayObject source)
		{
			base.CopyStateFrom(source);
			SelectionButton button = source as SelectionButton;
			if (button != null)
			{
				GroupContainer = button.GroupContainer;
			}
		}
	}
}
