// Stand-in for UnityEngine.AI.NavMeshAgent (only switched on and off; nothing navigates).
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
    }
}
