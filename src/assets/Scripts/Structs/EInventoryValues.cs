/*
 * Names one inventory value, second_house_index, numbered 1.
 */
namespace DrMeth
{
    public enum EInventoryValues
    {
        second_house_index = 1
    }
}
