/*
 * Eight tutorial steps; totalMessages, their count of 8, sizes the tutorial's arrays.
 */
namespace DrMeth
{
    public enum EtutorialMessages
    {
        firstMessage, secondMessage, thirdMessage, fourthMessage, fifthMessage, sixthMessage, sevenMessage, eighthMessage, totalMessages
    }
}
