/*
 * Defines string constants for three difficulty labels and the time_atk and move_atk mode labels.
 */
using UnityEngine;

public class GameConstants
{
    public const string easy = "Easy";
    public const string medium = "Medium";
    public const string hard = "Hard";

    public const string time_atk = "Time";
    public const string move_atk = "Move";
}
