/*
 * Checks ProjectUtils. It lists and looks up filters in the open project, parses field values in
 * the shapes Project returns them, and falls back to defaults when a value is empty. It also lists
 * user-definable fields by kind.
 */
using System;
using System.Linq;
using pculib;
using SPAInternal;
using Xunit;

namespace SPAPane.Tests
{
    public class ProjectUtilsTests
    {
        [Fact]
        public void FiltersAreListedAppliedAndLookedUpInTheOpenProject()
        {
            var projectUtils = new ProjectUtils();
            var app = new PCUtil().LaunchProject();

            // Every Application object shares one open project, so the app launched above sees the
            // file opened here; the three names are the filters each Project object starts with.
            Assert.Equal(new[] { "All Tasks", "Critical", "Milestones" }, projectUtils.GetFilterList(TaskAbstracterTests.Sample));
            Assert.Equal(projectUtils.GetFilterList(TaskAbstracterTests.Sample), projectUtils.GetFilterList());
            ProjectUtils.ApplyAllTasksFilter(app);
            Assert.True(ProjectUtils.FilterExists(app, "Critical"));
            // A name missing from the open project's filter list gives false.
            Assert.False(ProjectUtils.FilterExists(app, "Late Tasks"));
        }

        [Fact]
        public void FieldValuesAreParsed()
        {
            // Project returns field values as objects of varying type: here text, bool, double and
            // date.
            Assert.Equal(2.5, ProjectUtils.ParseProjectDouble("2.5"));
            Assert.True(ProjectUtils.ParseProjectBool(true));
            // The double 7.0 converts to the int 7.
            Assert.Equal(7, ProjectUtils.ParseProjectInt(7.0));
            Assert.Equal(new DateTime(2026, 12, 1), ProjectUtils.ParseProjectDate(new DateTime(2026, 12, 1)));
            Assert.True(ProjectUtils.TestNull(null));
            // "NA" isn't null to TestNull, though ParseProjectDate treats it as empty below.
            Assert.False(ProjectUtils.TestNull("NA"));
        }

        [Fact]
        public void EmptyFieldValuesParseToDefaults()
        {
            Assert.Equal(0.0, ProjectUtils.ParseProjectDouble(null));
            Assert.Equal(0.0, ProjectUtils.ParseProjectDouble(""));
            Assert.False(ProjectUtils.ParseProjectBool(null));
            // A missing integer defaults to -1, not 0 as a missing double does.
            Assert.Equal(-1, ProjectUtils.ParseProjectInt(null));
            Assert.Equal(DateTime.MinValue, ProjectUtils.ParseProjectDate(null));
            // "NA" is the StatusDate a Project gets from a file without one; like null, it parses
            // to DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, ProjectUtils.ParseProjectDate("NA"));
        }

        [Fact]
        public void UserDefinableFieldsAreListedByKind()
        {
            // Project offers 20 flag, 30 text and 20 number fields, listed in numeric order.
            Assert.Equal(Enumerable.Range(1, 20).Select(i => "Flag" + i), ProjectUtils.GetUserDefinableFlagFields());
            Assert.Equal(Enumerable.Range(1, 30).Select(i => "Text" + i), ProjectUtils.GetUserDefinableStringFields());
            Assert.Equal(Enumerable.Range(1, 20).Select(i => "Number" + i), ProjectUtils.GetUserDefinableNumberFields());
            Assert.Equal(ProjectUtils.GetUserDefinableNumberFields(), ProjectUtils.GetUserDefinableFieldsOfFieldType("Number").Select(field => field.ToString()));
            // Fields match on their type, the name less its number, so a full field name such as
            // Flag1 matches none.
            Assert.Empty(ProjectUtils.GetUserDefinableFieldsOfFieldType("Flag1"));
        }
    }
}
