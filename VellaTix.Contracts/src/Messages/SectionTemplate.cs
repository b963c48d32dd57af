/*
 * Describes a section layout by name, size, type, image role and custom codename.
 */
namespace VellaTix.Contracts.Messages
{
    public class SectionTemplate
    {
        public string Name { get; set; }
        public TemplateSizeEnum Size { get; set; }
        public TemplateTypeEnum Type { get; set; }
        public ImageRoleEnum ImageRole { get; set; }
        public string CustomCodename { get; set; }
    }
}
