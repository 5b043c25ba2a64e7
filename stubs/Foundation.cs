// A stand-in for the iOS host's MonoTouch.Foundation, which can't run here: only what CalcMe calls.
using System;

namespace MonoTouch.Foundation
{
	public class NSObject
	{
		public void Dispose ()
		{
		}
	}

	public class NSDictionary : NSObject
	{
	}

	public class NSBundle : NSObject
	{
	}

	public class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name)
		{
			Name = name;
		}

		public string Name { get; }
	}

	public class OutletAttribute : Attribute
	{
	}

	public class ActionAttribute : Attribute
	{
		public ActionAttribute (string selector)
		{
			Selector = selector;
		}

		public string Selector { get; }
	}
}
