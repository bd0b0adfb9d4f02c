/*
 * Tests TaskAbstracter against Microsoft Project files. ExtractTasks turns every task in a project
 * set's files into IBelrovelTask objects, reports progress through TaskExtractionEvent and reports
 * failures through LastError. RunPrefilter runs a named filter or a quick filter in Project. The
 * helpers write temporary project XML, wrap files in a Microsoft Project set and pass the
 * instance's two lists by ref. xUnit builds a new class instance for each test, so every test
 * starts with empty lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using pculib;
using SPACommon;
using SPAInternal;
using SPAInternal.Objects;
using Xunit;

// The Project stand-in is one running Project, as the real one is: tests that drive it do not run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SPAPane.Tests
{
    public class TaskAbstracterTests
    {
        /// <summary>
        /// A task provider for another application; internal, so that the plug-in loader passes it over.
        /// </summary>
        internal class OtherTaskProvider : ITaskProvider
        {
            /// <summary>
            /// This Id differs from the Project provider's, and both filter methods return false,
            /// so a prefilter that went through this provider would fail.
            /// </summary>
            public string Id { get { return "other"; } }
            public string LastError { get { return "not this provider"; } }
            public bool RunFilter(string filterName) { return false; }
            public bool RunCustomFilter(List<string> arguments) { return false; }
        }

        /// <summary>
        /// Resolved against the base directory, so sample.xml is found in the test output folder
        /// whatever the working directory is.
        /// </summary>
        internal static readonly string Sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.xml");

        private readonly TaskAbstracter abstracter = new TaskAbstracter();
        /// <summary>
        /// Both fields are passed by ref, so ExtractTasks may fill them or replace them; the
        /// assertions read whatever they hold afterwards.
        /// </summary>
        private List<IBelrovelTask> tasks = new List<IBelrovelTask>();
        private Dictionary<string, List<IBelrovelTask>> tasksByFile = new Dictionary<string, List<IBelrovelTask>>();

        private static string WriteProject(string tasksXml)
        {
            // A GUID file name keeps files written by different tests from colliding.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            // tasksXml goes inside Tasks unescaped, so callers must pass well-formed Task
            // elements.
            File.WriteAllText(file, "<Project xmlns=\"http://schemas.microsoft.com/project\"><Tasks>" + tasksXml + "</Tasks></Project>");
            return file;
        }

        private static ProjectSetItem ProjectSet(params ProjectFileSet[] files)
        {
            var projectSet = new ProjectSetItem { ProjectSetType = ProjectSetType.MicrosoftProject };
            projectSet.ProjectFiles.AddRange(files);
            return projectSet;
        }

        private bool Extract(params ProjectSetItem[] projectSets)
        {
            // Every set given here goes to one ExtractTasks call.
            return abstracter.ExtractTasks(ref tasks, ref tasksByFile, projectSets.ToList());
        }

        [Fact]
        public void ExtractTasksConvertsEveryTaskWithItsStatusDateAndOutlineChildren()
        {
            var statusTexts = new List<string>();
            abstracter.TaskExtractionEvent += (sender, e) => statusTexts.Add(e.StatusText);

            Assert.True(Extract(ProjectSet(new ProjectFileSet { FileName = Sample, UsingPrefilter = true, CustomFilterName = "Critical" })));

            // UniqueID is the file path, a bar, then the task's UID, for example Sample + "|2".
            Assert.Equal(new[] { "1", "2", "3", "4" }.Select(id => Sample + "|" + id), tasks.Select(t => t.UniqueID));
            Assert.All(tasks, t => Assert.Equal(new DateTime(2026, 12, 1, 8, 0, 0), t.StatusDate));
            // Only the first task has outline children, two of them, and the first of those is
            // tasks[1] itself, not a copy.
            Assert.Equal(new[] { 2, 0, 0, 0 }, tasks.Select(t => t.OutlineChildren.Count));
            Assert.Same(tasks[1], tasks[0].OutlineChildren[0]);
            // The per-file entry is keyed by path and holds the same tasks in the same order.
            Assert.Equal(tasks, tasksByFile[Sample]);
            Assert.Equal("Beginning extraction", statusTexts[0]);
            // Index 1 is not checked; index 2 names the first task.
            Assert.Equal("Extracting task Draw the plans", statusTexts[2]);
        }

        [Fact]
        public void ExtractTasksRunsAQuickPrefilterAndReadsAMissingStatusDateAsNone()
        {
            string file = WriteProject("<Task><UID>7</UID><Name>Only</Name><OutlineLevel>1</OutlineLevel></Task>");

            // The quick filter Name <> "" keeps any task with a name, and the file has no
            // StatusDate element.
            Assert.True(Extract(ProjectSet(new ProjectFileSet { FileName = file, UsingPrefilter = true, UseQuickFilter = true,
                QuickFilterName = "Name", OperatorType = "<>", QuickFilterValue = "" })));

            Assert.Equal(DateTime.MinValue, tasks.Single().StatusDate);
            // A quick prefilter from ExtractTasks is saved in Project as "SPA: Global Filter".
            Assert.Contains("SPA: Global Filter", new ProjectUtils().GetFilterList());
        }

        [Fact]
        public void ExtractTasksExtractsAFileThatTwoSetsNameOnce()
        {
            // Both sets name Sample, yet its four tasks are read once and keyed once.
            Assert.True(Extract(ProjectSet(new ProjectFileSet { FileName = Sample }), ProjectSet(new ProjectFileSet { FileName = Sample })));

            Assert.Equal(4, tasks.Count);
            Assert.Single(tasksByFile);
        }

        [Fact]
        public void ExtractTasksStopsAtTheFirstError()
        {
            string missing = Path.Combine(Path.GetTempPath(), "missing.xml");
            // The missing first file fails before Sample is read, so no tasks are added.
            Assert.False(Extract(ProjectSet(new ProjectFileSet { FileName = missing }, new ProjectFileSet { FileName = Sample })));
            Assert.Contains("missing.xml", abstracter.LastError);
            Assert.Empty(tasks);

            Assert.False(Extract(ProjectSet(new ProjectFileSet { FileName = Sample, UsingPrefilter = true, CustomFilterName = "No such filter" })));
            Assert.Contains("No such filter", abstracter.LastError);

            // A Primavera set fails even with no files.
            Assert.False(Extract(new ProjectSetItem { ProjectSetType = ProjectSetType.Primavera }));
            Assert.Equal("Primavera not supported in this release.", abstracter.LastError);
        }

        [Fact]
        public void ExtractTasksNamesTheFieldThatHoldsError()
        {
            string file = WriteProject("<Task><UID>1</UID><Name>#ERROR</Name><OutlineLevel>1</OutlineLevel></Task>");
            abstracter.TaskExtractionEvent += (sender, e) => { };

            Assert.False(Extract(ProjectSet(new ProjectFileSet { FileName = file })));

            // The message names both the file and the field that held #ERROR.
            Assert.Equal("A field in the file " + file + " contains an #ERROR where a value was expected. The field in error is Name.", abstracter.LastError);
        }

        [Fact]
        public void RunPrefilterRunsANamedOrAQuickFilterInProject()
        {
            // Only the call's effect on Project is used; the returned list is discarded.
            new ProjectUtils().GetFilterList(Sample);

            Assert.True(abstracter.RunPrefilter(false, new List<string> { "Milestones" }, ProjectSetType.MicrosoftProject));
            // A quick filter is given as field, operator and value; a named filter is a one-item
            // list.
            Assert.True(abstracter.RunPrefilter(true, new List<string> { "Name", "equals", "Design" }, ProjectSetType.MicrosoftProject));
            // RunPrefilter saves its quick filter as "SPA: Quick Filter".
            Assert.True(ProjectUtils.FilterExists(new PCUtil().LaunchProject(), "SPA: Quick Filter"));

            List<ITaskProvider> providers = TaskProviderPluginManager.Instance.GetTaskProviderList();
            var other = new OtherTaskProvider();
            // The manager's list is changed in place, so the false-returning provider now comes
            // first. The prefilter still succeeding shows that provider is not the one used.
            providers.Insert(0, other);
            try
            {
                Assert.True(abstracter.RunPrefilter(false, new List<string> { "Critical" }, ProjectSetType.MicrosoftProject));
            }
            finally
            {
                // The manager is a single shared instance, so the added provider must be removed
                // even when the assertion fails.
                providers.Remove(other);
            }
        }

        [Fact]
        public void RunPrefilterFailsForAFilterThatTheProjectLacksAndForPrimavera()
        {
            new ProjectUtils().GetFilterList(Sample);

            Assert.False(abstracter.RunPrefilter(false, new List<string> { "No such filter" }, ProjectSetType.MicrosoftProject));
            Assert.Contains("No such filter", abstracter.LastError);
            Assert.False(abstracter.RunPrefilter(false, new List<string> { "Critical" }, ProjectSetType.Primavera));
            // This message lacks the " in this release." ending that ExtractTasks gives.
            Assert.Equal("Primavera not supported", abstracter.LastError);
        }
    }
}
