public enum Elanguages
{
    firstCode = EButtonCodes.english, lastCode = EButtonCodes.russian
}
