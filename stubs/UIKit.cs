// A stand-in for the iOS host's MonoTouch.UIKit, which can't run here: only what CalcMe calls. The console
// stands in for the touch screen, and a nib is read from its .xib beside the program.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using MonoTouch.Foundation;

namespace MonoTouch.UIKit
{
	public class UIApplication : NSObject
	{
		internal static UIWindow keyWindow;

		// Starts the delegate registered under delegateClassName, then taps each button whose title is a line
		// read, and prints each label after every line, until input ends.
		public static void Main (string[] args, string principalClassName, string delegateClassName)
		{
			Type type = Assembly.GetCallingAssembly ().GetTypes ().Single (t => t.GetCustomAttribute<RegisterAttribute> ()?.Name == delegateClassName);
			((UIApplicationDelegate)Activator.CreateInstance (type)).FinishedLaunching (new UIApplication (), null);
			for (string line = ""; line != null; line = Console.ReadLine ()) {
				foreach (UIButton button in keyWindow.All<UIButton> ().Where (b => b.CurrentTitle == line))
					button.tapped ();
				foreach (UILabel label in keyWindow.All<UILabel> ())
					Console.WriteLine (label.Text);
			}
		}
	}

	public class UIApplicationDelegate : NSObject
	{
		public virtual bool FinishedLaunching (UIApplication app, NSDictionary options)
		{
			return false;
		}
	}

	public class UIScreen : NSObject
	{
		public static UIScreen MainScreen { get; } = new UIScreen ();

		public RectangleF Bounds { get; } = new RectangleF (0, 0, 320, 480);
	}

	public class UIView : NSObject
	{
		internal List<UIView> subviews = new List<UIView> ();

		internal IEnumerable<T> All<T> () where T : UIView
		{
			return subviews.SelectMany (v => v.All<T> ()).Prepend (this).OfType<T> ();
		}
	}

	public class UIWindow : UIView
	{
		public UIWindow (RectangleF bounds)
		{
		}

		public UIViewController RootViewController {
			set { subviews.Add (value.View); }
		}

		public void MakeKeyAndVisible ()
		{
			UIApplication.keyWindow = this;
		}
	}

	public class UILabel : UIView
	{
		public string Text { get; set; }
	}

	public class UIButton : UIView
	{
		internal Action tapped = delegate {};

		public string CurrentTitle { get; internal set; }
	}

	public class UIViewController : NSObject
	{
		string nibName;
		UIView view;

		public UIViewController (string nibName, NSBundle bundle)
		{
			this.nibName = nibName;
		}

		public UIView View {
			get {
				if (view == null)
					LoadNib ();
				return view;
			}
			set { view = value; }
		}

		public virtual void DidReceiveMemoryWarning ()
		{
		}

		// Builds the nib's views, sets the File's Owner outlets on the properties of their names and joins each
		// button's actions to the methods of their selectors.
		void LoadNib ()
		{
			XElement objects = XDocument.Load (Path.Combine (AppContext.BaseDirectory, nibName + ".xib")).Root.Element ("objects");
			var byId = new Dictionary<string, UIView> ();
			foreach (XElement element in objects.Elements ().Where (e => e.Name != "placeholder"))
				Load (element, byId);
			XElement owner = objects.Elements ("placeholder").Single (p => (string)p.Attribute ("placeholderIdentifier") == "IBFilesOwner");
			foreach (XElement outlet in owner.Descendants ("outlet"))
				GetType ().GetProperty ((string)outlet.Attribute ("property"), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase)
					.SetValue (this, byId [(string)outlet.Attribute ("destination")]);
		}

		UIView Load (XElement element, Dictionary<string, UIView> byId)
		{
			UIView loaded = new UIView ();
			if (element.Name == "label")
				loaded = new UILabel { Text = (string)element.Attribute ("text") };
			if (element.Name == "button") {
				var button = new UIButton { CurrentTitle = (string)element.Elements ("state").Single (s => (string)s.Attribute ("key") == "normal").Attribute ("title") };
				foreach (XElement action in element.Descendants ("action")) {
					MethodInfo method = GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
						.Single (m => m.GetCustomAttribute<ActionAttribute> ()?.Selector == (string)action.Attribute ("selector"));
					button.tapped += () => method.Invoke (this, new object[] { button });
				}
				loaded = button;
			}
			byId [(string)element.Attribute ("id")] = loaded;
			foreach (XElement child in element.Elements ("subviews").Elements ())
				loaded.subviews.Add (Load (child, byId));
			return loaded;
		}
	}
}
