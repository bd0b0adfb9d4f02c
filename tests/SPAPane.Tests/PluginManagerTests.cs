/*
 * Checks that each plug-in manager finds exactly one plug-in of its kind, and that
 * SPACriteriaWrapper passes a criterion's answers through unchanged. TestOutputRenderer and
 * TestCriteria are public concrete classes, so a scan of the folder holding this assembly can
 * create them. The renderer is the only IOutputRenderer the test expects to be found.
 */
using System.Collections.Generic;
using System.Linq;
using MSProjectPlugin;
using SPACommon;
using SPAInternal;
using SPAInternal.Objects;
using Xunit;

namespace SPAPane.Tests
{
    /// <summary>
    /// An output renderer that a caller installs beside the application: the project holds none.
    /// </summary>
    public class TestOutputRenderer : IOutputRenderer
    {
        public string Id
        {
            // The test looks this renderer up by this Id, and gets null for any other.
            get { return "test-renderer"; }
        }
    }

    /// <summary>
    /// A criterion that a caller hands in: the project holds none.
    /// </summary>
    public class TestCriteria : ISPACriteria
    {
        public string CriteriaName() { return "Late tasks"; }
        public string Author() { return "Belrovel Software"; }
        public string Description() { return "Tasks that finish after their baseline."; }
        public string Version() { return "1.0"; }
        public string id() { return "4F1C7C56-0A39-4E5B-9D55-3A0C8B7E2F11"; }
        public bool HasInputs() { return true; }
        /// <summary>
        /// One Flag3 input of kind Bool, which is the kind ProjectCriteriaManager gives every Flag
        /// field.
        /// </summary>
        public List<CriteriaInput> GetInputs() { return new List<CriteriaInput> { new CriteriaInput { FieldType = CriteriaFieldType.Flag3, InputType = CriteriaInputType.Bool } }; }
    }

    public class PluginManagerTests
    {
        [Fact]
        public void PluginsAreFoundInTheApplicationsFolder()
        {
            // Single throws when a list has zero or several items, so each line also pins the
            // count at one. The driver is the MSProject plug-in's MSProjectTask, and the provider
            // is known by MSProjectTaskProvider's fixed Id.
            Assert.IsType<MSProjectTask>(TaskDriverPluginManager.Instance.GetTaskDriverList().Single());
            Assert.Equal("E42E8CE9-86BB-4e9a-9241-A5DA8D04CCD7", TaskProviderPluginManager.Instance.GetTaskProviderList().Single().Id);
            Assert.IsType<TestOutputRenderer>(OutputRendererPluginManager.Instance.GetOutputRendererList().Single());
            Assert.IsType<TestOutputRenderer>(OutputRendererPluginManager.Instance.GetOutputRenderer("test-renderer"));
            // An unknown id gives null rather than throwing.
            Assert.Null(OutputRendererPluginManager.Instance.GetOutputRenderer("no-such-renderer"));
        }

        [Fact]
        public void CriteriaWrapperDescribesTheCriterionThatItIsHanded()
        {
            // The wrapper turns the criterion's methods into properties, GetInputs included, and
            // each assertion compares one of them with TestCriteria's fixed answer.
            var wrapper = new SPACriteriaWrapper(new TestCriteria());

            Assert.Equal("Late tasks", wrapper.CriteriaName);
            Assert.Equal("Belrovel Software", wrapper.Author);
            Assert.Equal("Tasks that finish after their baseline.", wrapper.Description);
            Assert.Equal("1.0", wrapper.Version);
            Assert.Equal("4F1C7C56-0A39-4E5B-9D55-3A0C8B7E2F11", wrapper.id);
            Assert.True(wrapper.HasInputs);
            Assert.Equal(CriteriaFieldType.Flag3, wrapper.GetInputs.Single().FieldType);
        }
    }
}
