/*
 * Names two values in DrMeth: tutorial as 0 and menu as 1.
 */
namespace DrMeth
{
    public enum EObjValue
    {
        tutorial = 0, menu = 1
    }
}
