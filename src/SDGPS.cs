/*
 * Holds fourteen achievement identifiers and one leaderboard identifier as compile-time string
 * constants, so other scripts refer to them by field name instead of by literal. Because they are
 * const, each value is copied into the code that uses it at compile time, so a changed value takes
 * effect only once that code is rebuilt.
 */
using UnityEngine;

/// <summary>
/// Google Play Store Constants
/// </summary>
public static class SDGPS
{

    public const string achievement_apprentice = "ACHIEVEMENT_ID_APPRENTICE";
    public const string achievement_you_shall_not_pass = "ACHIEVEMENT_ID_YOU_SHALL_NOT_PASS";
    public const string achievement_builder = "ACHIEVEMENT_ID_BUILDER";
    public const string achievement_initiate = "ACHIEVEMENT_ID_INITIATE";
    public const string achievement_close_one = "ACHIEVEMENT_ID_CLOSE_ONE";
    public const string achievement_stategist = "ACHIEVEMENT_ID_STATEGIST";
    public const string achievement_architect = "ACHIEVEMENT_ID_ARCHITECT";
    /// <summary>
    /// The only leaderboard key; every other field here is an achievement key.
    /// </summary>
    public const string leaderboard_score = "LEADERBOARD_ID_SCORE";
    public const string achievement_defender = "ACHIEVEMENT_ID_DEFENDER";
    public const string achievement_ressourceful = "ACHIEVEMENT_ID_RESSOURCEFUL";
    public const string achievement_patron = "ACHIEVEMENT_ID_PATRON";
    public const string achievement_ready_to_build = "ACHIEVEMENT_ID_READY_TO_BUILD";
    public const string achievement_sanctuary_defender = "ACHIEVEMENT_ID_SANCTUARY_DEFENDER";
    public const string achievement_guardian = "ACHIEVEMENT_ID_GUARDIAN";
    public const string achievement_you_must_construct_additionnal_gold_forts = "ACHIEVEMENT_ID_ADDITIONNAL_GOLD_FORTS";
    
}
