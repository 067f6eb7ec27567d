using System;
using UnityEngine;

namespace Flash.Controls
{
	/// <summary>
	/// A box showing the image at a resources path; OnError is raised when no image is found
	/// there. With AutoSize the box takes the image's size.
	/// </summary>
	public class ImageBox : SystemTooltipControl, IDragIcon
	{
		private string _image;
		private ImageSizeMode _sizeMode = ImageSizeMode.Stretch;
		private float _imageWidth;
		private float _imageHeight;

		public event EventHandler OnError;

		public string Image
		{
			get { return _image; }
			set
			{
				_image = value;
				if (!string.IsNullOrEmpty(value) && Resources.Load(value) == null && OnError != null)
				{
					OnError(this, EventArgs.Empty);
				}
			}
		}

		public ImageSizeMode SizeMode
		{
			get { return _sizeMode; }
			set
			{
				_sizeMode = value;
				FitImage();
			}
		}

		/// <summary>
		/// Loads the image at the path ahead of its first showing.
		/// </summary>
		public static void PreloadImage(string image)
		{
			if (!string.IsNullOrEmpty(image))
			{
				Resources.Load(image);
			}
		}

		/// <summary>
		/// The size of the image itself.
		/// </summary>
		public void SetImageSize(float width, float height)
		{
			_imageWidth = width;
			_imageHeight = height;
			FitImage();
		}

		internal override void CopyStateFrom(DisplayObject source)
		{
			base.CopyStateFrom(source);
			ImageBox box = source as ImageBox;
			if (box != null)
			{
				_image = box._image;
				_sizeMode = box._sizeMode;
				_imageWidth = box._imageWidth;
				_imageHeight = box._imageHeight;
			}
		}

		private void FitImage()
		{
			if (_sizeMode == ImageSizeMode.AutoSize && _imageWidth > 0f && _imageHeight > 0f)
			{
				Width = _imageWidth;
				Height = _imageHeight;
			}
		}
	}
}
