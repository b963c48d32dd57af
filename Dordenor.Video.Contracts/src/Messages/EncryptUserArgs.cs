/*
 * Request naming a user by numeric id, together with a free-text comment.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class EncryptUserArgs
    {
        public int UserId { get; set; }

        public string Comment { get; set; }
    }
}
