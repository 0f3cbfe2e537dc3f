/// <summary>
/// Codes naming buttons: settings, exit, sound, game start and four languages.
/// </summary>
public enum EButtonCodes
{
    open_settings, close_settings, exit, music, sound, hideTutorial, newGame, loadGame, mainMenu, english, romanian, german, russian
}
