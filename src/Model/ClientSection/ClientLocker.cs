/*
 * Locker row; deactivation sets IsDeleted, DeletedDate and ModifiedId, as the tests check, and
 * keeps the row.
 */
using Core.Interface;

namespace Model.ClientSection
{
    public class ClientLocker : IClientInterface
    {
        public int ClientLockerId { get; set; }
        public int ClientId { get; set; }
        public string Name { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime? DeletedDate { get; set; }
        public string ModifiedId { get; set; }
    }
}
