/*
 * Checks which Score value a criterion grades and the colour that value earns under each grading
 * type. Every case uses the Criteria helper's bounds, LeftValue 10, MiddleValue 20 and EndValue 5,
 * so each expected colour can be traced from those three numbers.
 */
using SPACommon;
using SPACommon.Objects;
using SPAInternal;
using Xunit;

namespace SPAPane.Tests
{
    public class ScoringHelperTests
    {
        private static Criteria Criteria(GradingType grading, int scoreColorCount = 3)
        {
            return new Criteria { Grading = grading, ScoreColorCount = scoreColorCount, LeftValue = 10, MiddleValue = 20, EndValue = 5 };
        }

        [Fact]
        public void ScoreIsColouredOnTheValueThatItsScoreTypeNames()
        {
            var score = new Score { Matched = 1, Raw = 15, Percent = 30, PrerequisitesSatisfied = true };

            // ScoreType is left unset, so it is Percent, the enum's first value. Percent 30 lies
            // past MiddleValue 20 and is red, where Raw 15 would be yellow.
            Assert.Equal("Red", ScoringHelper.GetScoreColor(Criteria(GradingType.Normal), score).Name);
            Assert.Equal(30, ScoringHelper.GetScoringValue(Criteria(GradingType.Normal), score));
            Assert.Equal(15, ScoringHelper.GetScoringValue(new Criteria { ScoreType = ScoreType.Raw }, score));
            // Passfail grades on Matched.
            Assert.Equal(1, ScoringHelper.GetScoringValue(new Criteria { ScoreType = ScoreType.Passfail }, score));
        }

        /// <summary>
        /// With three colours, Normal makes 10 green, 15 yellow and 20 red, and Reverse swaps the
        /// ends. With two colours, 15 turns green under Normal and red under Reverse. Bell, aimed
        /// at 10: 30 and -10 are green, 35 and -15 yellow, 36 and -16 red.
        /// </summary>
        [Theory]
        [InlineData(GradingType.Normal, 3, 10, "Green")]
        [InlineData(GradingType.Normal, 3, 15, "Yellow")]
        [InlineData(GradingType.Normal, 3, 20, "Red")]
        [InlineData(GradingType.Reverse, 3, 10, "Red")]
        [InlineData(GradingType.Reverse, 3, 20, "Green")]
        [InlineData(GradingType.Normal, 2, 15, "Green")]
        [InlineData(GradingType.Reverse, 2, 15, "Red")]
        [InlineData(GradingType.ZeroOnly, 3, 0, "Green")]
        [InlineData(GradingType.ZeroOnly, 3, 1, "Red")]
        // Bell: green within MiddleValue of the target LeftValue, yellow within EndValue more
        [InlineData(GradingType.Bell, 3, 30, "Green")]
        [InlineData(GradingType.Bell, 3, -10, "Green")]
        [InlineData(GradingType.Bell, 3, 35, "Yellow")]
        [InlineData(GradingType.Bell, 3, -15, "Yellow")]
        [InlineData(GradingType.Bell, 3, 36, "Red")]
        [InlineData(GradingType.Bell, 3, -16, "Red")]
        public void ScoreIsColouredByItsGrading(GradingType grading, int scoreColorCount, double percent, string color)
        {
            // Prerequisites are set as met; without them the score is gray whatever its grading,
            // as the last test shows.
            var score = new Score { Percent = percent, PrerequisitesSatisfied = true };

            Assert.Equal(color, ScoringHelper.GetScoreColor(Criteria(grading, scoreColorCount), score).Name);
        }

        [Fact]
        public void ScoreWhosePrerequisitesAreNotMetIsGray()
        {
            // A new Score has PrerequisitesSatisfied false and Percent 0, which ZeroOnly would
            // otherwise grade green.
            Assert.Equal("Gray", ScoringHelper.GetScoreColor(Criteria(GradingType.ZeroOnly), new Score()).Name);
        }
    }
}
