namespace SPACommon.Objects
{
    /// <summary>
    /// A criterion's result on a schedule.
    /// </summary>
    public class Score
    {
        public int Matched { get; set; }
        public double Raw { get; set; }
        public double Percent { get; set; }
        /// <summary>
        /// While this is false the score is gray, whatever its values.
        /// </summary>
        public bool PrerequisitesSatisfied { get; set; }
    }
}
