// Stand-in for the DirectAnimation viewer ActiveX control (no COM here, and Mono's AxHost cannot create
// its window): a plain control that draws its Image at the time since Start(), many times a second.
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using DirectAnimation;

namespace AxDirectAnimation
{
	public class AxDAViewerControlWindowed : Control, ISupportInitialize
	{
		private readonly Stopwatch clock = new Stopwatch();
		private readonly Timer timer = new Timer();

		public AxDAViewerControlWindowed()
		{
			DoubleBuffered = true;
			timer.Interval = 40;
			timer.Tick += delegate { Invalidate(); };
		}

		public AxHost.State OcxState { get; set; }
		public IDAImage Image { get; set; }

		public object MeterLibrary
		{
			get { return new DAStatics(); }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public void Start()
		{
			clock.Restart();
			timer.Start();
		}

		public void Stop()
		{
			clock.Stop();
			timer.Stop();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (Image != null)
			{
				e.Graphics.DrawImage((System.Drawing.Image) ((DABehaviorClass) Image).At(clock.Elapsed.TotalSeconds), ClientRectangle);
			}
		}
	}
}
