/*
 * Moves and scales an image box along an ellipse as Angle changes. The box shrinks in proportion
 * to its Y over the ellipse's bottom edge, using the size captured at construction.
 */
namespace FlashView.Controls
{
	using UnityEngine;

	public class AlchemyTalents
	{
		private float _angle;
		private Flash.Controls.ImageBox _imageBox;
		private float _ellipseCenterX;
		private float _ellipseCenterY;
		private float _ellipceRadX;
		private float _ellipceRadY;
		private readonly float _imageBoxHeight;
		private readonly float _imageBoxWidth;

		public AlchemyTalents(Flash.Controls.ImageBox imageBox, float ellipceRadX, float ellipceRadY, float ellipseCenterX, float ellipseCenterY)
		{
			_imageBox = imageBox;
            _ellipseCenterX = ellipseCenterX;
            _ellipseCenterY = ellipseCenterY;
			_ellipceRadY = ellipceRadY;
			_ellipceRadX = ellipceRadX;
			_imageBoxWidth = _imageBox.Width;
			_imageBoxHeight = imageBox.Height;

			_imageBox.MouseOver += OnMouseOver;
		}

		private void OnMouseOver(object sender, Flash.MouseEvent e)
		{
			Debug.Log("ID " + ID + " angle " + _angle);
		}

        public float Angle 
		{
			get
			{
				return _angle;
			}
			set
			{
				_angle = value;
				// Since _angle was just set to value, sine and cosine take twice the given angle.
				// Example: Angle PI/4 gives sin(PI/2) = 1, so the box sits one X radius right of
				// centre, less half its current width.
				_imageBox.X = Mathf.Sin(_angle + value) * _ellipceRadX + _ellipseCenterX - _imageBox.Width / 2;
				_imageBox.Y = Mathf.Cos(_angle + value) * _ellipceRadY + _ellipseCenterY - _imageBox.Height / 2;
				_imageBox.Width = _imageBoxWidth * _imageBox.Y / (_ellipseCenterY + _ellipceRadY);
				_imageBox.Height = _imageBoxHeight * _imageBox.Y / (_ellipseCenterY + _ellipceRadY);
				// The stored angle is wrapped after positioning, so setting PI + 0.5 later reads
				// back as 0.5.
				if (Mathf.Abs(_angle) >= Mathf.PI)
				{
					_angle = Mathf.Sign(_angle) * (Mathf.Abs(_angle) - Mathf.PI);
				} 
			} 
		}

		public string Image
		{
			get
			{
				return _imageBox.Image;
			} 
			set
			{
				_imageBox.Image = value;
			} 
		}

        public long ID { get; set; }
	}
}
