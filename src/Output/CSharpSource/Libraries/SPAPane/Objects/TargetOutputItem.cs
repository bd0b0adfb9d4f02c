/*
 * Serializable record pairing an output target with the Id of the renderer that produces it and
 * that renderer's string settings.
 */
using System;
using SPAInternal.Objects;
using System.Xml.Serialization;
using SPACommon;

namespace SPAInternal.Objects
{
    [Serializable]
    public class TargetOutputItem
    {
        public string TargetName { get; set; }
        public string RendererId { get; set; }
        public string TargetNameId { get; set; }
        public SerializableDictionary<string, string> RendererSettings { get; set; }
    }
}
