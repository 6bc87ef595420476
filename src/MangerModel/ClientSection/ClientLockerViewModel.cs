/*
 * Locker view model; MappingProfile maps it to and from ClientLocker by matching property names.
 */
namespace MangerModel.ClientSection
{
    public class ClientLockerViewModel
    {
        public int ClientLockerId { get; set; }
        public int ClientId { get; set; }
        public string Name { get; set; }
        public bool IsDeleted { get; set; }
    }
}
