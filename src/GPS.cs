/*
 * Holds seven string constants, named for five achievements and two leaderboards, so other code
 * can refer to those identifiers through one static class.
 */
using UnityEngine;

public static class GPS
{
    public const string achievement_5 = "ACHIEVEMENT_5_ID";
    public const string leaderboard_top_players = "LEADERBOARD_TOP_PLAYERS_ID";
    public const string leaderboard_most_expensive_inventory = "LEADERBOARD_MOST_EXPENSIVE_INVENTORY_ID";
    public const string achievement_1 = "ACHIEVEMENT_1_ID";
    public const string achievement_2 = "ACHIEVEMENT_2_ID";
    public const string achievement_3 = "ACHIEVEMENT_3_ID";
    public const string achievement_4 = "ACHIEVEMENT_4_ID";
}
