// Stand-in for Unity's UnityEngine.Events: UnityEvent with calls saved as target and method name
// (as a scene saves them, so Instantiate re-points them) and listeners added at run time.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string methodName;
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        [SerializeField] private List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

        /// <summary>
        /// What the scene editor stores for a button: the object and the method it calls.
        /// </summary>
        public void AddPersistentListener(Object target, string methodName)
        {
            m_PersistentCalls.Add(new PersistentCall { target = target, methodName = methodName });
        }

        protected void InvokePersistentCalls()
        {
            foreach (var call in m_PersistentCalls.ToArray())
            {
                if (call.target)
                {
                    Engine.SendMessage(call.target, call.methodName);
                }
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void Invoke()
        {
            InvokePersistentCalls();
        }
    }
}
