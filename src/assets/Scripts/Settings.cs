/*
 * Holds the game's language index and the sound and music switches, both on by default.
 */
using UnityEngine;

public class Settings : MonoBehaviour
{
    public byte languageOfGame;
    public bool isSound = true;

    public bool isMusic = true;
}
