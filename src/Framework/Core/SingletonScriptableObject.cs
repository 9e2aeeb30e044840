namespace Pelsara.Framework.Core
{
    using UnityEngine;

    /// <summary>
    /// Settings asset of which one copy exists: Instance loads it from Resources by its type name on
    /// first access and keeps it.
    /// </summary>
    public abstract class SingletonScriptableObject<T> : ScriptableObject where T : SingletonScriptableObject<T>
    {
        private static T instance = null;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = Resources.Load<T>(typeof(T).Name);
                }

                return instance;
            }
        }
    }
}
