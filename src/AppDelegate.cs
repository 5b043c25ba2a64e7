/*
 * Starts the calculator's user interface: once launching finishes, it builds a full-screen window,
 * sets a new calculator view controller as the root and makes the window key and visible.
 */
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace CalcMe
{
	[Register ("AppDelegate")]
	public class AppDelegate : UIApplicationDelegate
	{
		UIWindow window;
		CalcMeViewController viewController;
		public AppDelegate ()
		{
		}
		
		public override bool FinishedLaunching (UIApplication app, NSDictionary options)
		{
			window = new UIWindow (UIScreen.MainScreen.Bounds);
			
			viewController = new CalcMeViewController ();
            
			window.RootViewController = viewController;
			window.MakeKeyAndVisible ();
			
			return true;
		}
		
		private void ReleaseDesignerOutlets ()
		{
		}
	}
}
