/*
 * Binary operations that can be left pending; None means no operation is pending.
 */
namespace CalcMe
{
	enum OperationCode
	{
		None,
		Add,
		Dif,
		Mod,
		Mul,
		Div,
		Pwr
	}
}
