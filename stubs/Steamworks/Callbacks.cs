// Stand-in for Steamworks.NET's callback dispatch (Callback<T>, CallResult<T>), which can't be had here.
// Results of asynchronous calls and broadcast callbacks are queued by the calls and delivered by
// SteamAPI.RunCallbacks, never inside the call itself.
using System;
using System.Collections.Generic;

namespace Steamworks
{
    /// <summary>
    /// A broadcast callback: every registered Callback of type T receives each posted T.
    /// </summary>
    public sealed class Callback<T> : IDisposable, ICallbackTarget
    {
        public delegate void DispatchDelegate(T param);

        private DispatchDelegate m_Func;
        private bool m_bRegistered;

        public Callback(DispatchDelegate func)
        {
            m_Func = func;
            Register(func);
        }

        public static Callback<T> Create(DispatchDelegate func)
        {
            return new Callback<T>(func);
        }

        /// <summary>
        /// A null func is stored here without complaint, and its callbacks are then skipped at
        /// delivery; Steamworks.NET's Register throws when func is null.
        /// </summary>
        public void Register(DispatchDelegate func)
        {
            m_Func = func;
            if (!m_bRegistered)
            {
                CallbackDispatcher.Register(typeof(T), this);
                m_bRegistered = true;
            }
        }

        public void Unregister()
        {
            if (m_bRegistered)
            {
                CallbackDispatcher.Unregister(typeof(T), this);
                m_bRegistered = false;
            }
        }

        public void Dispose()
        {
            Unregister();
        }

        void ICallbackTarget.Deliver(object param, bool bIOFailure)
        {
            if (m_Func != null)
            {
                m_Func((T)param);
            }
        }
    }

    /// <summary>
    /// The result of one asynchronous call: Set binds it to the call's handle, and the handler runs
    /// when RunCallbacks delivers that call's result. A later Set replaces the earlier handle.
    /// </summary>
    public sealed class CallResult<T> : IDisposable, ICallbackTarget
    {
        public delegate void APIDispatchDelegate(T param, bool bIOFailure);

        private APIDispatchDelegate m_Func;
        private SteamAPICall_t m_hAPICall = SteamAPICall_t.Invalid;

        public CallResult(APIDispatchDelegate func = null)
        {
            m_Func = func;
        }

        public static CallResult<T> Create(APIDispatchDelegate func = null)
        {
            return new CallResult<T>(func);
        }

        /// <summary>
        /// With no handler from the constructor or from here, Set still binds the call, and its
        /// result is used up without effect when delivered; Steamworks.NET's Set throws when the
        /// handler stays null.
        /// </summary>
        public void Set(SteamAPICall_t hAPICall, APIDispatchDelegate func = null)
        {
            if (func != null)
            {
                m_Func = func;
            }
            if (m_hAPICall != SteamAPICall_t.Invalid)
            {
                CallbackDispatcher.UnregisterCallResult(m_hAPICall, this);
            }
            m_hAPICall = hAPICall;
            if (hAPICall != SteamAPICall_t.Invalid)
            {
                CallbackDispatcher.RegisterCallResult(hAPICall, this);
            }
        }

        public bool IsActive()
        {
            return m_hAPICall != SteamAPICall_t.Invalid;
        }

        public void Cancel()
        {
            if (IsActive())
            {
                CallbackDispatcher.UnregisterCallResult(m_hAPICall, this);
                m_hAPICall = SteamAPICall_t.Invalid;
            }
        }

        public void Dispose()
        {
            Cancel();
        }

        void ICallbackTarget.Deliver(object param, bool bIOFailure)
        {
            m_hAPICall = SteamAPICall_t.Invalid;
            if (m_Func != null)
            {
                m_Func((T)param, bIOFailure);
            }
        }
    }

    internal interface ICallbackTarget
    {
        void Deliver(object param, bool bIOFailure);
    }

    /// <summary>
    /// The queue of posted callbacks and finished calls, emptied by SteamAPI.RunCallbacks.
    /// </summary>
    internal static class CallbackDispatcher
    {
        private class Pending
        {
            public SteamAPICall_t Call;
            public Type Type;
            public object Result;
            public Action BeforeDelivery;
        }

        private static readonly List<Pending> s_Pending = new List<Pending>();
        private static readonly Dictionary<Type, List<ICallbackTarget>> s_Callbacks = new Dictionary<Type, List<ICallbackTarget>>();
        private static readonly Dictionary<SteamAPICall_t, ICallbackTarget> s_CallResults = new Dictionary<SteamAPICall_t, ICallbackTarget>();
        private static ulong s_NextCall = 1;

        public static void Reset()
        {
            s_Pending.Clear();
            s_Callbacks.Clear();
            s_CallResults.Clear();
        }

        public static void Register(Type type, ICallbackTarget callback)
        {
            List<ICallbackTarget> list;
            if (!s_Callbacks.TryGetValue(type, out list))
            {
                list = new List<ICallbackTarget>();
                s_Callbacks.Add(type, list);
            }
            list.Add(callback);
        }

        public static void Unregister(Type type, ICallbackTarget callback)
        {
            List<ICallbackTarget> list;
            if (s_Callbacks.TryGetValue(type, out list))
            {
                list.Remove(callback);
            }
        }

        public static void RegisterCallResult(SteamAPICall_t call, ICallbackTarget callResult)
        {
            s_CallResults[call] = callResult;
        }

        public static void UnregisterCallResult(SteamAPICall_t call, ICallbackTarget callResult)
        {
            ICallbackTarget current;
            if (s_CallResults.TryGetValue(call, out current) && current == callResult)
            {
                s_CallResults.Remove(call);
            }
        }

        /// <summary>
        /// Queues the result of an asynchronous call and returns the call's handle.
        /// </summary>
        public static SteamAPICall_t PostCallResult<T>(T result, Action beforeDelivery = null)
        {
            SteamAPICall_t call = new SteamAPICall_t(s_NextCall++);
            s_Pending.Add(new Pending { Call = call, Type = typeof(T), Result = result, BeforeDelivery = beforeDelivery });
            return call;
        }

        /// <summary>
        /// Queues a broadcast callback.
        /// </summary>
        public static void PostCallback<T>(T result, Action beforeDelivery = null)
        {
            s_Pending.Add(new Pending { Call = SteamAPICall_t.Invalid, Type = typeof(T), Result = result, BeforeDelivery = beforeDelivery });
        }

        /// <summary>
        /// Delivers what was queued before this call; what the handlers queue waits for the next run.
        /// </summary>
        public static void RunFrame()
        {
            int count = s_Pending.Count;
            for (int i = 0; i < count && s_Pending.Count > 0; i++)
            {
                Pending pending = s_Pending[0];
                s_Pending.RemoveAt(0);
                if (pending.BeforeDelivery != null)
                {
                    pending.BeforeDelivery();
                }
                if (pending.Call == SteamAPICall_t.Invalid)
                {
                    List<ICallbackTarget> list;
                    if (s_Callbacks.TryGetValue(pending.Type, out list))
                    {
                        foreach (ICallbackTarget callback in list.ToArray())
                        {
                            callback.Deliver(pending.Result, false);
                        }
                    }
                }
                else
                {
                    ICallbackTarget callResult;
                    if (s_CallResults.TryGetValue(pending.Call, out callResult))
                    {
                        s_CallResults.Remove(pending.Call);
                        // The I/O failure flag is always false in this stub, while Steamworks.NET
                        // passes true when Steam reports that the call's result could not be read.
                        callResult.Deliver(pending.Result, false);
                    }
                }
            }
        }
    }
}
