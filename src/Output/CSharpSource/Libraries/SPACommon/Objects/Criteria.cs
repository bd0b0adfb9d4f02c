namespace SPACommon.Objects
{
    /// <summary>
    /// How a criterion's score is graded into colours.
    /// </summary>
    public class Criteria
    {
        public ScoreType ScoreType { get; set; }
        public GradingType Grading { get; set; }
        /// <summary>
        /// For Bell, LeftValue is the target, MiddleValue the green width, and EndValue the further
        /// yellow width.
        /// </summary>
        public double LeftValue { get; set; }
        public double MiddleValue { get; set; }
        public double EndValue { get; set; }
        public int ScoreColorCount { get; set; }
    }
}
