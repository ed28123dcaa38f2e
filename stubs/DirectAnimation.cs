// Stand-in for the DirectAnimation COM library, which does not exist here: plain managed types with
// only the members DASampleForm calls. A behaviour is a value over time t, in seconds since the
// viewer's Start(): a double for a number, a Bitmap for an image, the elements for an array.
using System;
using System.Drawing;
using System.IO;
using System.Net;

namespace DirectAnimation
{
	public interface IDABehavior
	{
		DABehavior RunOnce();
		DABehavior RepeatForever();
	}

	public interface DABehavior : IDABehavior
	{
	}

	public interface IDANumber : IDABehavior
	{
	}

	public interface DANumber : IDANumber
	{
	}

	public interface IDAImage : IDABehavior
	{
	}

	public interface IDAArray : IDABehavior
	{
		DABehavior NthAnim(DANumber index);
	}

	public interface IDADXTransformResult
	{
		DABehavior OutputBvr { get; }
	}

	/// <summary>
	/// Any behaviour: its value at each t, and how long it lasts.
	/// </summary>
	public class DABehaviorClass : DABehavior, DANumber, IDAImage, IDAArray, IDADXTransformResult
	{
		public readonly Func<double, object> At;
		public readonly double Duration;

		public DABehaviorClass(Func<double, object> at, double duration)
		{
			At = at;
			Duration = duration;
		}

		public DABehavior RunOnce()
		{
			return new DABehaviorClass(t => At(Math.Min(t, Duration)), double.PositiveInfinity);
		}

		public DABehavior RepeatForever()
		{
			return new DABehaviorClass(t => At(t % Duration), double.PositiveInfinity);
		}

		public DABehavior NthAnim(DANumber index)
		{
			return new DABehaviorClass(t => ((DABehaviorClass) ((object[]) At(t))[(int) Math.Floor((double) ((DABehaviorClass) index).At(t))]).At(t), Duration);
		}

		public DABehavior OutputBvr
		{
			get { return this; }
		}
	}

	/// <summary>
	/// The library object that the viewer's MeterLibrary hands out.
	/// </summary>
	public class DAStatics
	{
		/// <summary>
		/// Downloads the picture; the setting IMAGES_EXAMPLE_URL, where set, stands for http://images.example/.
		/// </summary>
		public IDAImage ImportImage(string url)
		{
			string server = Environment.GetEnvironmentVariable("IMAGES_EXAMPLE_URL");
			if (server != null)
			{
				url = url.Replace("http://images.example/", server);
			}
			Bitmap image = new Bitmap(new MemoryStream(new WebClient().DownloadData(url)));
			return new DABehaviorClass(t => image, double.PositiveInfinity);
		}

		public DANumber Interpolate(double from, double to, double duration)
		{
			return new DABehaviorClass(t => from + (to - from) * Math.Min(t / duration, 1.0), duration);
		}

		public DABehavior Sequence(DABehavior first, DABehavior second)
		{
			DABehaviorClass a = (DABehaviorClass) first, b = (DABehaviorClass) second;
			return new DABehaviorClass(t => t < a.Duration ? a.At(t) : b.At(t - a.Duration), a.Duration + b.Duration);
		}

		public DABehavior Array(object[] elements)
		{
			return new DABehaviorClass(t => elements, double.PositiveInfinity);
		}

		/// <summary>
		/// An image that at each t is the wipe of inputs[0] and inputs[1] at the evaluator's value.
		/// </summary>
		public IDADXTransformResult ApplyDXTransform(DXTMSFTLib.DXTWipe transform, object[] inputs, DABehavior evaluator)
		{
			DABehaviorClass first = (DABehaviorClass) inputs[0], second = (DABehaviorClass) inputs[1], progress = (DABehaviorClass) evaluator;
			return new DABehaviorClass(t => transform.Execute((Bitmap) first.At(t), (Bitmap) second.At(t), (double) progress.At(t)), progress.Duration);
		}
	}
}
