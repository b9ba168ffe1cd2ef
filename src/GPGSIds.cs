#if UNITY_ANDROID

public static class GPGSIds {

  public const string leaderboard_high_score_the_yard = "YOUR_LEADERBOARD_ID_THE_YARD"; //leaderboard_high_score_the_yard
  public const string leaderboard_high_score_the_forest = "YOUR_LEADERBOARD_ID_THE_FOREST"; //leaderboard_high_score_the_forest
  public const string leaderboard_high_score_the_desert = "YOUR_LEADERBOARD_ID_THE_DESERT"; //leaderboard_high_score_the_desert
  public const string leaderboard_high_score_total_distance = "YOUR_LEADERBOARD_ID_TOTAL_DISTANCE"; //leaderboard_high_score_total_distance
  public const string achievement_test_achievement_1 = "YOUR_ACHIEVEMENT_ID_1"; //Test Achievement 1
  public const string achievement_test_achievement_2 = "YOUR_ACHIEVEMENT_ID_2"; //Test Achievement 2
  public const string achievement_test_achievement_3 = "YOUR_ACHIEVEMENT_ID_3"; //Test Achievement 3
  public const string achievement_test_achievement_4 = "YOUR_ACHIEVEMENT_ID_4"; //Test Achievement 4
  public const string achievement_test_achievement_5 = "YOUR_ACHIEVEMENT_ID_5"; //Test Achievement 5
}
#endif // UNITY_ANDROID
