/*
 * Checks the collection extension helpers. It also checks that a set tree, an output target and a
 * criteria set keep their values through an XmlSerializer round trip.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using SPACommon;
using SPAInternal;
using SPAInternal.Objects;
using Xunit;

namespace SPAPane.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Writes to a string and reads it back with the same serializer, so only what the XML
        /// carries survives.
        /// </summary>
        private static T RoundTrip<T>(T item)
        {
            var serializer = new XmlSerializer(typeof(T));
            var writer = new StringWriter();
            serializer.Serialize(writer, item);
            return (T)serializer.Deserialize(new StringReader(writer.ToString()));
        }

        [Fact]
        public void CollectionsAreConvertedAndUpserted()
        {
            var dictionary = new Dictionary<string, int> { { "a", 1 } };
            // Upsert replaces an existing key's value and adds a missing key.
            dictionary.Upsert("a", 2);
            dictionary.Upsert("b", 3);

            Assert.Equal(new Dictionary<string, int> { { "a", 2 }, { "b", 3 } }, dictionary);
            // The converted SerializableDictionary compares equal entry by entry to its source.
            Assert.Equal(dictionary, dictionary.ToSerializableDictionary());
            Assert.Equal(new List<string> { "x", "y" }, new ArrayList { "x", "y" }.ToList<string>());
        }

        [Fact]
        public void SettingsSurviveXmlSerializer()
        {
            var projectSet = new ProjectSetItem { ProjectSetType = ProjectSetType.Primavera };
            projectSet.ProjectFiles.Add(new ProjectFileSet { FileName = "plan.xml", UsingPrefilter = true, CustomFilterName = "Critical" });
            var tree = new TreeSetItem();
            // The child holds both its set and its parent, and Parent must point back to the tree.
            tree.Children.Add(new TreeSetItem(projectSet, tree));
            Assert.Same(tree, tree.Children[0].Parent);
            var target = new TargetOutputItem { TargetName = "Report", RendererSettings = new Dictionary<string, string> { { "folder", "out" }, { "format", "html" } }.ToSerializableDictionary() };

            // The cast works because SetBase's XmlInclude names ProjectSetItem, so the set is read
            // back as that derived type.
            var loadedSet = (ProjectSetItem)RoundTrip(tree).Children[0].SetItem;
            Assert.Equal(ProjectSetType.Primavera, loadedSet.ProjectSetType);
            Assert.Equal("Critical", loadedSet.ProjectFiles[0].CustomFilterName);
            // RendererSettings is a SerializableDictionary, whose WriteXml and ReadXml carry both
            // entries.
            Assert.Equal(target.RendererSettings, RoundTrip(target).RendererSettings);
            Assert.Equal("criteria.xml", RoundTrip(new CriteriaSetItem { CriteriaFile = "criteria.xml" }).CriteriaFile);
        }
    }
}
