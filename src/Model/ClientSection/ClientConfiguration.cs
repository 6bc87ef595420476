/*
 * A client's stored configuration entry; the tests show that CreatedId holds the manager who first
 * saved it, and ModifiedId with ModifiedDate the one who last changed it.
 */
using Core.Interface;

namespace Model.ClientSection
{
    public class ClientConfiguration : IClientInterface
    {
        public int ClientConfigurationId { get; set; }
        public int ClientId { get; set; }
        public int ClientConfigurationTypeId { get; set; }
        public string Json { get; set; }
        public string CreatedId { get; set; }
        public DateTime CreatedDate { get; set; }
        public string ModifiedId { get; set; }
        public DateTime? ModifiedDate { get; set; }
    }
}
