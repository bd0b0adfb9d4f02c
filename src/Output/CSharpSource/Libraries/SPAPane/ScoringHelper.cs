/*
 * Maps a criteria score to a traffic-light color and extracts the number that grading uses.
 * GetScoreColor picks the value by score type and returns gray when prerequisites are unmet.
 * Otherwise it applies bell, zero-only or threshold grading, and then folds yellow away for
 * two-color criteria. GetScoringValue repeats the same value selection on its own.
 */
using System.Drawing;
using System.Linq;

namespace SPAInternal
{
    public class ScoringHelper
    {
        public static Color GetScoreColor(SPACommon.Objects.Criteria crit, SPACommon.Objects.Score score)
        {
            var result = Color.Green;
            double scoringValue;
            // Passfail scores use Matched, Raw scores use Raw, and every other score type uses
            // Percent.
            switch (crit.ScoreType)
            {
                    case SPACommon.ScoreType.Passfail:
                    scoringValue = score.Matched;
                    break;
                case SPACommon.ScoreType.Raw:
                    scoringValue = score.Raw;
                    break;
                default:
                    scoringValue = score.Percent;
                    break;
            }

            // Unmet prerequisites override every grading rule.
            if (!score.PrerequisitesSatisfied)
            {
                return Color.Gray;
            }
            // Example: LeftValue 50, MiddleValue 10 and EndValue 5 give green from 40 to 60,
            // yellow from 35 to under 40 and from over 60 to 65, and red below 35 or above 65.
            if (crit.Grading == SPACommon.GradingType.Bell)
            {
                result = Color.Red;
                // our target value is the left value
                var target = crit.LeftValue;
                // our warning band is the middle value
                var middle = crit.MiddleValue;
                // our error band is the end value
                var end = crit.EndValue;

                // our green band is from the middle value subtracted from the target
                // to the middle value added to the target
                var lowerGreen = target - middle;
                var upperGreen = target + middle;

                // out yellow band is from the end value subtracted from the lowered green band
                // to the end value added to the lowered green band
                var lowerYellow = lowerGreen - end;
                var upperYellow = upperGreen + end;

                if (scoringValue >= lowerGreen && scoringValue <= upperGreen)
                {
                    result = Color.Green;
                }
                if (scoringValue > upperGreen && scoringValue <= upperYellow)
                {
                    result = Color.Yellow;
                }
                if (scoringValue < lowerGreen && scoringValue >= lowerYellow)
                {
                    result = Color.Yellow;
                }
            }
            else if (crit.Grading == SPACommon.GradingType.ZeroOnly)
            {
                // Only an exact zero is green; any other value, including a negative one, is red.
                if (scoringValue != 0)
                {
                    result = Color.Red;
                }
                else
                {
                    result = Color.Green;
                }
            }
            else if (scoringValue <= crit.LeftValue)
            {
                // Threshold grading under Normal is green up to LeftValue, yellow below
                // MiddleValue and red from MiddleValue up; any other grading swaps green and red.
                // Example for Normal with LeftValue 10 and MiddleValue 20: a score of 10 is green,
                // 15 is yellow and 20 is red.
                result = crit.Grading == SPACommon.GradingType.Normal ? Color.Green : Color.Red;
            }
            else if (scoringValue < crit.MiddleValue)
            {
                result = Color.Yellow;
            }
            else
            {
                if (crit.Grading == SPACommon.GradingType.Normal)
                {
                    result = Color.Red;
                }
                else
                {
                    result = Color.Green;
                }
            }
            // With two colors, yellow becomes green under Normal grading and red under any other
            // grading, Bell included, so a bell score in the warning band shows red.
            if (crit.ScoreColorCount == 2)
            {
                if (result == Color.Yellow)
                {
                    result = crit.Grading == SPACommon.GradingType.Normal ? Color.Green : Color.Red;
                }
            }
            return result;
        }

        public static double GetScoringValue(SPACommon.Objects.Criteria crit, SPACommon.Objects.Score score)
        {
            double scoringValue = 0.0;
            switch (crit.ScoreType)
            {
                    case SPACommon.ScoreType.Passfail:
                    scoringValue = score.Matched;
                    break;
                case SPACommon.ScoreType.Raw:
                    scoringValue = score.Raw;
                    break;
                default:
                    scoringValue = score.Percent;
                    break;
            }
            return scoringValue;
        }
    }
}
