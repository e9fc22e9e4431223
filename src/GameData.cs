/*
 * Static game-balance tables and formulas: timers, bet steps, line counts, achievement thresholds
 * and level-up rewards, all derived from the player level.
 */
using UnityEngine;

    public class GameData
    {
        public const int BONUS_HOURS = 3;
        public const int WHEEL_HOURS = 24;
        public const int FIRST_PAY_TIMER_MINUTES = 2160;
        private static int[] m_bet_steps = new int[7] { 0, 1, 5, 10, 20, 50, 100 };
        private static int[] m_max_lines = new int[] { 0, 5, 5, 5, 5 };

		public static int[] ach_levels = new int[]{6000, 10000, 16000, 25000, 47000, 64000, 88000, 100000, 150000, 200000, 250000, 300000, 500000, 700000, 900000, 1000000, 1250000, 1500000, 1750000, 2000000,
																								2250000, 2500000, 2750000, 3000000, 3250000, 3500000, 3750000, 4000000, 4250000, 4500000, 4750000, 5000000, 5250000,
																								5500000, 5750000, 6000000, 6250000, 6500000, 6750000, 7000000, 7250000, 7500000, 7750000, 8000000, 8250000, 8500000, 8750000, 9000000, 9250000, 9500000, 9750000, 10000000,
																								11250000, 11500000, 11750000, 12000000, 12250000, 12500000, 12750000, 13000000,
																								2000000000, 2000000000, 2000000000};

        /// <summary>
        /// Levels 0 to 4 read the table, so level 0 gives 0 lines. Any level of 5 or more gives 5.
        /// A negative level indexes out of range.
        /// </summary>
        public static int max_lines(int level)
        {
            int result = 5;
            if (level < 5)
            {
                result = m_max_lines[level];
            }
            return result;
        }

        public static float max_bet(int level)
        {
            return 100 * level;
        }
        /// <summary>
        /// Level 3 gives 5 lines × 300 = 1500.
        /// </summary>
        public static float levelup_bonus(int level)
        {
            return max_lines(level) * max_bet(level);
        }

        public static float min_bet (int level) {
            return level;
        }

        public static float revard_for_levelup(int level) {
            return 250f * level;
        }

        public static int num_of_bets_for_levelup(int level) {
            return Mathf.RoundToInt(max_bet(level) * max_lines(level)) ;
        }

        /// <summary>
        /// num is capped at 6 and multiplied by its own step. num 3 gives 3 × 10 = 30; num 6 or
        /// more gives 600. A negative num indexes out of range.
        /// </summary>
        public static float bet_by_num_and_levelup(int num, int level) {
            num = num > 6 ? 6 : num;
            return num * m_bet_steps[num] ;
        }
        /// <summary>
        /// The bet is divided by min_bet and rounded, then looked up in the step table. Example at
        /// level 2: bet 10 gives num 5 at index 2, so the result is 2 × 20 = 40. The last step, or
        /// any bet of at least max_bet, wraps to index 0. Bet 300 gives num 150, which is not in
        /// the table, but 300 ≥ 200 wraps it to 2. An off-table bet below the max returns max_bet.
        /// </summary>
        public static float next_bet(float bet, int level)
        {
            int num = Mathf.RoundToInt(bet / min_bet (level)) ;
            int index = System.Array.IndexOf(m_bet_steps, num);
            if (index == 6 || bet >= max_bet(level))
            {
                index = 0;
            }
            if (index == -1)
            {
                return max_bet(level);
            }
            return min_bet(level) * m_bet_steps[index + 1] ;
        }

        public static int museum_bonus() {
            return 500;
        }
    }
