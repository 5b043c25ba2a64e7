/*
 * Entry point that starts UIKit's run loop, with the class registered as "AppDelegate" as its
 * delegate.
 */
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace CalcMe
{
	public class Application
	{
		static void Main (string[] args)
		{
			UIApplication.Main (args, null, "AppDelegate");
		}
	}
}
