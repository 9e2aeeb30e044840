/*
 * Treats a ResponseStatus as success only when its underlying integer is above zero, so zero and
 * negative values count as failure.
 */
namespace GooglePlayGames.BasicApi
{
    public class CommonTypesUtil
    {
        public static bool StatusIsSuccess(ResponseStatus status)
        {
            return (int)status > 0;
        }
    }
}
