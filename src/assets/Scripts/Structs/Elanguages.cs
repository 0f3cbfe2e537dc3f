/// <summary>
/// Marks the language code range: english's button code first, russian's last.
/// </summary>
public enum Elanguages
{
    firstCode = (int)EButtonCodes.english, lastCode = (int)EButtonCodes.russian
}
