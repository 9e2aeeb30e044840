// Stand-in for Raygun's user identifier message (Mindscape.Raygun4Unity.Messages): holds the user.
namespace Mindscape.Raygun4Unity.Messages
{
    public class RaygunIdentifierMessage
    {
        public RaygunIdentifierMessage(string user)
        {
            Identifier = user;
        }

        public string Identifier { get; set; }
        public string UUID { get; set; }
    }
}
