/*
 * Stock view model; MappingProfile maps it to and from ClientStock by matching property names.
 */
namespace MangerModel.ClientSection
{
    public class ClientStockViewModel
    {
        public int ClientStockId { get; set; }
        public int ClientId { get; set; }
        public string Name { get; set; }
        public bool IsDeleted { get; set; }
    }
}
