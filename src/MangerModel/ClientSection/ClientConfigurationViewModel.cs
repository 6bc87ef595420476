/*
 * Configuration entry for callers; MappingProfile maps ClientConfiguration into it, one way only.
 */
namespace MangerModel.ClientSection
{
    public class ClientConfigurationViewModel
    {
        public int? ClientConfigurationId { get; set; }
        public int ClientId { get; set; }
        public int ClientConfigurationTypeId { get; set; }
        public string Json { get; set; }
    }
}
