// Stand-in for the third-party JCS.ToggleSwitch control, which no package registry serves.
// Only the members that the settings editor uses: a switch that flips on a click and draws
// its on or off state with the matching text, font and colour.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JCS
{
	public class ToggleSwitch : Control
	{
		public enum ToggleSwitchStyle { BrushedMetal }

		public delegate void CheckedChangedDelegate(object sender, EventArgs e);
		public event CheckedChangedDelegate CheckedChanged;

		private bool _checked;

		public ToggleSwitch()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		public ToggleSwitchStyle Style { get; set; }
		public string OnText { get; set; }
		public string OffText { get; set; }
		public Font OnFont { get; set; }
		public Font OffFont { get; set; }
		public Color OnForeColor { get; set; }
		public Color OffForeColor { get; set; }

		public bool Checked
		{
			get { return _checked; }
			set
			{
				if (value == _checked) return;
				_checked = value;
				Invalidate();
				if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
			}
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (Enabled) Checked = !Checked;
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			Invalidate();
		}

		/// <summary>
		/// Style is never read here, so every switch is drawn as a flat track with a silver knob,
		/// unlike JCS.ToggleSwitch, whose renderer draws the look of the chosen style.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle track = new Rectangle(0, 0, Width - 1, Height - 1);
			Rectangle knob = new Rectangle(_checked ? Width - Height : 0, 0, Height - 1, Height - 1);
			Rectangle label = _checked ? new Rectangle(0, 0, Width - Height, Height) : new Rectangle(Height, 0, Width - Height, Height);
			using (Brush back = new SolidBrush(_checked ? Color.SteelBlue : Color.FromArgb(60, 60, 60)))
				e.Graphics.FillRectangle(back, track);
			e.Graphics.FillRectangle(Brushes.Silver, knob);
			e.Graphics.DrawRectangle(Pens.Black, track);
			TextRenderer.DrawText(e.Graphics, _checked ? OnText : OffText, (_checked ? OnFont : OffFont) ?? Font, label,
				_checked ? OnForeColor : OffForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}
	}
}
