namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// How a page section is laid out: its template name, tile size, tile type and image role
    /// (the server sends the enums by name).
    /// </summary>
    public class SectionTemplate
    {
        public string Name { get; set; }
        public TemplateSizeEnum Size { get; set; }
        public TemplateTypeEnum Type { get; set; }
        public ImageRoleEnum ImageRole { get; set; }
        public string CustomCodename { get; set; }
    }
}
