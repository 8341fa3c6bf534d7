/*
 * One named form URL with a Guid, listed in ConfigItem.
 */
using System;

namespace ActMailmerge.Core.Configuration
{
    public class PredefinedFormSetting
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
    }
}
