/*
 * Runs a stateful calculator behind its display label. Digit buttons build a number both in the
 * label text and in currentValue. Binary operator buttons go through startOp, which stores the
 * left operand and the pending operation. The next operator or equals then calls
 * calcCurrentOperation to combine them. Unary buttons change currentValue at once. The
 * numberInProgress and awaitingOperand flags are shared by all handlers and decide two things:
 * whether a digit starts a new number, and whether an operator evaluates the pending one.
 */
using System;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace CalcMe
{
	[Register ("CalcMeViewController")]
	public class CalcMeViewController : UIViewController
	{
		/// <summary>
		/// The value on the display. While an operation is pending, it is the right operand, and it
		/// then receives the result.
		/// </summary>
		private double currentValue;
		/// <summary>
		/// The left operand and pending operation saved by startOp; calcCurrentOperation resets
		/// them to 0 and None.
		/// </summary>
		private double firstOperandValue;
		private OperationCode currentOpearation;
		/// <summary>
		/// True while digits are being typed; when false, the next digit replaces the display
		/// instead of appending to it.
		/// </summary>
		private bool numberInProgress;
		/// <summary>
		/// Set right after an operator press and cleared by showCurrent, so a repeated operator
		/// swaps the pending one without evaluating it.
		/// </summary>
		private bool awaitingOperand;


		[Outlet]
		UIButton clear { get; set; }
		[Outlet] 
		UILabel lblDisplay { get; set; }

		/// <summary>
		/// Finishes any pending operation first, so 2 + 3 * shows 5 and then multiplies 5;
		/// operations chain strictly left to right with no precedence. An operator pressed
		/// before a new number only replaces the pending one.
		/// </summary>
		void startOp(OperationCode op)
		{
			// A typed number, or a value from a unary button (whose showCurrent clears
			// awaitingOperand), counts as the right operand.
			if (numberInProgress || !awaitingOperand)
				calcCurrentOperation();
			firstOperandValue = currentValue;
			currentOpearation = op;
			showCurrent();
			numberInProgress = false;
			// Set after showCurrent, because showCurrent clears it.
			awaitingOperand = true;
		}

		/// <summary>
		/// Appends a button title, starting from "0" when no number is in progress. A lone "0" is
		/// dropped unless "." follows, so 0 then 5 gives "5", while "." gives "0.".
		/// </summary>
		void addSymbolToNumber(string s)
		{
			string sCurrent = lblDisplay.Text;
			if (!numberInProgress)
				sCurrent = "0";
			if (sCurrent == "0" && s != ".")
				sCurrent = string.Empty;
			sCurrent += s;
			double d;
			// A symbol that makes the text unparsable is ignored, leaving the display and state
			// unchanged.
			if (!double.TryParse(sCurrent, out d))
				return;
			numberInProgress = true;
			currentValue = d;
			lblDisplay.Text = sCurrent;
		}

		// shared view controller constructor
		public CalcMeViewController () : base ("CalcMeViewController", null)
		{
		}


		// shared view controller outlet properties and actions
		
		[Action ("btnClear:")]
		void btnClear(NSObject sender)
		{
			// Also clears awaitingOperand through showCurrent.
			currentValue = 0;
			firstOperandValue = 0;
			currentOpearation = OperationCode.None;  
			showCurrent();
		}

		[Action ("btnDigit:")]
		void btnDigit (NSObject sender) {
			UIButton btn = (UIButton)sender;
			addSymbolToNumber(btn.CurrentTitle);
		}

		[Action ("btn1x:")]
		void btn1x(NSObject sender)
		{
			// Unary buttons replace the value at once and end number entry, so the next digit
			// starts a new number.
			numberInProgress = false;
			currentValue = 1 / currentValue;
			showCurrent();
		}

		[Action ("btnAdd:")]
		void btnAdd(NSObject sender)
		{
			startOp(OperationCode.Add);
		}

		[Action ("btnCos:")]
		void btnCos(NSObject sender)
		{
			numberInProgress = false;
			// The angle is taken in radians, as Math.Cos expects.
			currentValue = Math.Cos(currentValue);
			showCurrent();
		}

		[Action ("btnDif:")]
		void btnDif(NSObject sender)
		{
			startOp (OperationCode.Dif);
		}

		[Action ("btnDiv:")]
		void btnDiv(NSObject sender)
		{
			startOp (OperationCode.Div);
		}

		[Action ("btnEql:")]
		void btnEql(NSObject sender)
		{
			// Finishes the pending operation and leaves None pending, so the result becomes the
			// left operand if an operator follows.
			startOp (OperationCode.None);
		}

		[Action ("btnExp:")]
		void btnExp(NSObject sender)
		{
			numberInProgress = false;
			currentValue = Math.Exp(currentValue);
			showCurrent();
		}

		[Action ("btnLn:")]
		void btnLn(NSObject sender)
		{
			numberInProgress = false;
			currentValue = Math.Log(currentValue);
			showCurrent();
		}

		[Action ("btnLog:")]
		void btnLog(NSObject sender)
		{ 
			numberInProgress = false;
			currentValue = Math.Log10(currentValue);
			showCurrent();
		}

		[Action ("btnMod:")]
		void btnMod(NSObject sender)
		{
			startOp (OperationCode.Mod);
		}

		[Action ("btnMul:")]
		void btnMul(NSObject sender)
		{
			startOp (OperationCode.Mul);
		}

		[Action ("btnPi:")]
		void btnPi(NSObject sender)
		{
			numberInProgress = false;
			currentValue = Math.PI;
			showCurrent();
		}

		[Action ("btnPwr:")]
		void btnPwr(NSObject sender)
		{
			startOp (OperationCode.Pwr);
		}

		[Action ("btnSin:")]
		void btnSin(NSObject sender)
		{
			numberInProgress = false;
			currentValue = Math.Sin(currentValue);
			showCurrent();
		}

		[Action ("btnSqrRoot:")]
		void btnSqrRoot(NSObject sender)
		{
			numberInProgress = false;
			currentValue = Math.Sqrt(currentValue);
			showCurrent();
		}

		[Action ("btnTg:")]
		void btnTg(NSObject sender)
		{
			numberInProgress = false;
			currentValue = Math.Tan(currentValue);
			showCurrent();
		}

		/// <summary>
		/// Combines firstOperandValue (left) with currentValue (right) into currentValue. Order
		/// matters: Dif with 9 then 4 gives 5, and Pwr with 2 then 3 gives 8.
		/// </summary>
		void calcCurrentOperation()
		{
			switch (currentOpearation)
			{
				case OperationCode.None:
					break;

				case OperationCode.Add:
					currentValue += firstOperandValue;
					break;

				case OperationCode.Dif:
					currentValue = firstOperandValue - currentValue;
					break;

				case OperationCode.Div:
					currentValue = firstOperandValue / currentValue;
					break;

				case OperationCode.Mod:
					currentValue = firstOperandValue % currentValue;
					break;

				case OperationCode.Mul:
					currentValue *= firstOperandValue;
					break;

				case OperationCode.Pwr:
					currentValue = Math.Pow(firstOperandValue, currentValue);
					break;
			}
			// Clearing the pending state makes a second call do nothing.
			firstOperandValue = 0;
			currentOpearation = OperationCode.None;
		}
		
		public override void DidReceiveMemoryWarning ()
		{
			// Releases the view if it doesn't have a superview.
			base.DidReceiveMemoryWarning ();
		}

		void showCurrent()
		{
			// A shown result ends the awaiting state, so the next operator evaluates any pending
			// operation.
			awaitingOperand = false;
			lblDisplay.Text = currentValue.ToString();
		}

		/// <summary>
		/// Disposes and nulls each outlet; the null checks let it run when outlets were never
		/// connected or were already released.
		/// </summary>
		void ReleaseDesignerOutlets ()
		{	if (clear != null) {
				clear.Dispose ();
				clear = null;
			}
			if (lblDisplay != null) {
				lblDisplay.Dispose ();
				lblDisplay = null;
			}
		}
	

	}
}
