/*
 * Seven tutorial steps, numbered 1 through 7 in order.
 */
namespace DrMeth
{
    public enum ETutorialIndex
    {
        first_activated = 1, second_activated, third_activated, fourth_activated, fiveth_activated, sixth_activated, seventh_activated
    }
}
