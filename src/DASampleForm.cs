using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;




#region Code/Concept
//Note: The DirectAnimation object library is used to manipulate bitmaps loaded from an external server.


#endregion


namespace DASample
{
	/// <summary>
	/// Summary description for DASampleForm.
	/// </summary>
	public class DASampleForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button ShowWipeButton;
		private AxDirectAnimation.AxDAViewerControlWindowed AxDAViewer;
		private System.Windows.Forms.Button ShowSlideshowButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DASampleForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// This overrides the designer size of 385x460 after InitializeComponent has run.
			AxDAViewer.Size=new Size(660, 334);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DASampleForm));
      this.AxDAViewer = new AxDirectAnimation.AxDAViewerControlWindowed();
      this.ShowWipeButton = new System.Windows.Forms.Button();
      this.ShowSlideshowButton = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.AxDAViewer)).BeginInit();
      this.SuspendLayout();
      // 
      // AxDAViewer
      // 
      this.AxDAViewer.Enabled = true;
      this.AxDAViewer.Location = new System.Drawing.Point(7, 10);
      this.AxDAViewer.Name = "AxDAViewer";
      this.AxDAViewer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("AxDAViewer.OcxState")));
      this.AxDAViewer.Size = new System.Drawing.Size(385, 460);
      this.AxDAViewer.TabIndex = 0;
      this.AxDAViewer.TabStop = false;
      // 
      // ShowWipeButton
      // 
      this.ShowWipeButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.ShowWipeButton.Location = new System.Drawing.Point(292, 362);
      this.ShowWipeButton.Name = "ShowWipeButton";
      this.ShowWipeButton.Size = new System.Drawing.Size(85, 26);
      this.ShowWipeButton.TabIndex = 1;
      this.ShowWipeButton.Text = "Show Wipe";
      this.ShowWipeButton.Click += new System.EventHandler(this.ShowWipeButton_Click);
      // 
      // ShowSlideshowButton
      // 
      this.ShowSlideshowButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.ShowSlideshowButton.Location = new System.Drawing.Point(177, 363);
      this.ShowSlideshowButton.Name = "ShowSlideshowButton";
      this.ShowSlideshowButton.Size = new System.Drawing.Size(105, 26);
      this.ShowSlideshowButton.TabIndex = 2;
      this.ShowSlideshowButton.Text = "Show Slideshow";
      this.ShowSlideshowButton.Click += new System.EventHandler(this.ShowSlideshowButton_Click);
      // 
      // DASampleForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(673, 403);
      this.Controls.Add(this.ShowSlideshowButton);
      this.Controls.Add(this.ShowWipeButton);
      this.Controls.Add(this.AxDAViewer);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Name = "DASampleForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "DirectAnimation Sample";
      ((System.ComponentModel.ISupportInitialize)(this.AxDAViewer)).EndInit();
      this.ResumeLayout(false);

    }
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new DASampleForm());
		}

		private void ShowWipeButton_Click(object sender, System.EventArgs e)
		{
			// Stop a possible running DirectAnimation-Slideshow
			if (AxDAViewer.Image!=null)
			{
				// The viewer is stopped before a new Image is assigned. A null Image means nothing
				// has played yet.
				AxDAViewer.Stop();
			}	
			
			// Both handlers build their behaviors through the viewer's own library object.
			DirectAnimation.DAStatics DA = (DirectAnimation.DAStatics) AxDAViewer.MeterLibrary;

			// The two bitmaps to be wiped between
			DirectAnimation.IDAImage [] ilArray = new DirectAnimation.IDAImage [2];
			ilArray[0] = DA.ImportImage("http://images.example/graphics/dasample.ready.jpg");
			ilArray[1] = DA.ImportImage("http://images.example/graphics/dasample.fire.jpg");

			// The duration of the whole wipe-process: 5 seconds
			DirectAnimation.DANumber timeToCount = DA.Interpolate(0.0,1.0,2.5);
			// The wipe runs forward for 2.5 s and back for 2.5 s, so it ends on the first picture
			// again.
			DirectAnimation.DANumber timeToCountDown = DA.Interpolate(1.0,0.0,2.5);

			// Starts a stopwatch which runs for 5 seconds, one time only
			DirectAnimation.DABehavior SandL = DA.Sequence((DirectAnimation.DABehavior) timeToCount,(DirectAnimation.DABehavior) timeToCountDown).RunOnce();

			// Instatiate the wipe and set its properties
			DXTMSFTLib.DXTWipe wipeEffect = new DXTMSFTLib.DXTWipeClass();
			// Half of the wipe's width is a soft gradient rather than a hard edge.
			wipeEffect.GradientSize = 0.5F;
			wipeEffect.WipeStyle = (DXTMSFTLib.DXWIPEDIRECTION.DXWD_VERTICAL);

			// Apply the dxtransform to the two pictures
			DirectAnimation.IDADXTransformResult TransformResult=DA.ApplyDXTransform(wipeEffect,ilArray,SandL);
			// -> Wipe the pictures!

			// Output the wiping image to the viewer control
			AxDAViewer.Image=(DirectAnimation.IDAImage) TransformResult.OutputBvr;
			// Start the animation
			AxDAViewer.Start();
		}

		private void ShowSlideshowButton_Click(object sender, System.EventArgs e)
		{
			// Stop a possible running DirectAnimation-Wipe
			if (AxDAViewer.Image!=null)
			{
				AxDAViewer.Stop();
			}	

			string[] sourceImages = 
				{
					"http://images.example/graphics/1.jpg",
					"http://images.example/graphics/2.jpg",
					"http://images.example/graphics/3.jpg",
					"http://images.example/graphics/4.jpg",
					"http://images.example/graphics/5.jpg",
					"http://images.example/graphics/6.jpg"
				};

			int slideTime = 2;
			// Integer division already truncates, so Floor changes nothing: 6 pictures give 3
			// pairs. With an odd count, the last picture is never loaded into a pair.
			int imgCount = (int) Math.Floor((double) (sourceImages.Length / 2));
				
			DirectAnimation.DAStatics DA = (DirectAnimation.DAStatics) AxDAViewer.MeterLibrary;
			ArrayList Array1=new ArrayList();
			ArrayList Array2=new ArrayList();
			// That is were all bitmaps being loaded
			int j;
			for (j=0;j<imgCount;j++)
			{
				Array1.Add(DA.ImportImage(sourceImages[2*j]));
				Array2.Add(DA.ImportImage(sourceImages[2*j+1]));
			}
			// Append a closing image to the first array
			Array1.Add(DA.ImportImage(sourceImages[(sourceImages.Length<2*j) ? 2*j : 0]));
			

			// Bring all the bitmaps into a array
			DirectAnimation.IDAArray BitArray1 = (DirectAnimation.IDAArray)DA.Array(Array1.ToArray());
			DirectAnimation.IDAArray BitArray2 = (DirectAnimation.IDAArray)DA.Array(Array2.ToArray());

			
			// The index runs from 0.5 to imgCount+0.5 over imgCount*2*slideTime seconds (3*2*2 =
			// 12 s), then restarts. It reaches the appended closing entry, which is why Array1
			// needs one more entry than Array2.
			DirectAnimation.DANumber rs1 = (DirectAnimation.DANumber) DA.Interpolate(0.5, imgCount+0.5, imgCount*2*slideTime).RepeatForever();
			// This index runs 0 to imgCount over the same 12 s, so it advances one picture every 4
			// s. That is one full up-and-down wipe cycle, keeping both arrays in step with the
			// wipe.
			DirectAnimation.DANumber rs2 = (DirectAnimation.DANumber) DA.Interpolate(0, imgCount, imgCount*2*slideTime).RepeatForever();

			// The order matters: banm[0] is the wipe's first input and banm[1] its second.
			DirectAnimation.DABehavior[] banm= new DirectAnimation.DABehaviorClass[2];
			banm[0]=BitArray1.NthAnim(rs1);
			banm[1]=BitArray2.NthAnim(rs2);

			// The duration of the whole wipe-process: 2 seconds
			DirectAnimation.DANumber timeToCount = DA.Interpolate(0.0,1.0,slideTime);
			// One forward-and-back pass lasts 2*slideTime = 4 s, repeated forever to match the 12
			// s index period.
			DirectAnimation.DANumber timeToCountDown = DA.Interpolate(1.0,0.0,slideTime);

			// Starts a stopwatch which runs for 2 seconds
			DirectAnimation.DABehavior SandL = DA.Sequence((DirectAnimation.DABehavior) timeToCount,(DirectAnimation.DABehavior) timeToCountDown).RepeatForever();
			
			// Instatiate the wipe and set its properties
			DXTMSFTLib.DXTWipe wipeEffect = new DXTMSFTLib.DXTWipeClass();
			wipeEffect.GradientSize = 0.5F;
			// The slideshow wipes horizontally, while the single wipe is vertical.
			wipeEffect.WipeStyle = (DXTMSFTLib.DXWIPEDIRECTION.DXWD_HORIZONTAL);

			// Apply the dxtransform to the two pictures
			DirectAnimation.IDADXTransformResult TransformResult=DA.ApplyDXTransform(wipeEffect,banm,SandL);
			// -> Wipe the pictures!

			// Output the wiping image to the viewer control
			AxDAViewer.Image=(DirectAnimation.IDAImage) TransformResult.OutputBvr;
			// Start the animation
			AxDAViewer.Start();
		}
	}
}
