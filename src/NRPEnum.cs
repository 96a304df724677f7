/// <summary>
/// Kind of a formula token: an operator or bracket, a number, or a parameter name.
/// </summary>
public enum NRPEnum
{
    op,
    number,
    variable,
}
