// Stand-in for the UniRx library, which is not available here. It holds only the members that
// src/ calls: subscribing an action to an IObservable and collecting the subscriptions.
using System;
using System.Collections.Generic;

namespace UniRx
{
    /// <summary>
    /// Disposes everything added to it; what is added after it was disposed is disposed at once.
    /// </summary>
    public sealed class CompositeDisposable : IDisposable
    {
        private readonly List<IDisposable> m_Disposables = new List<IDisposable>();
        private bool m_IsDisposed;

        public void Add(IDisposable disposable)
        {
            if (m_IsDisposed)
            {
                disposable.Dispose();
                return;
            }
            m_Disposables.Add(disposable);
        }

        public void Dispose()
        {
            m_IsDisposed = true;
            foreach (var disposable in m_Disposables)
            {
                disposable.Dispose();
            }
            m_Disposables.Clear();
        }
    }

    public static class Disposable
    {
        public static readonly IDisposable Empty = new EmptyDisposable();

        private sealed class EmptyDisposable : IDisposable
        {
            public void Dispose()
            {
            }
        }
    }

    public static class DisposableExtensions
    {
        public static T AddTo<T>(this T disposable, CompositeDisposable container) where T : IDisposable
        {
            container.Add(disposable);
            return disposable;
        }
    }

    public static class ObservableExtensions
    {
        /// <summary>
        /// Calls onNext for each value; an error is thrown on to the source.
        /// </summary>
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new ActionObserver<T>(onNext));
        }

        private sealed class ActionObserver<T> : IObserver<T>
        {
            private readonly Action<T> m_OnNext;

            public ActionObserver(Action<T> onNext)
            {
                m_OnNext = onNext;
            }

            public void OnNext(T value)
            {
                m_OnNext(value);
            }

            public void OnError(Exception error)
            {
                throw error;
            }

            public void OnCompleted()
            {
            }
        }
    }
}
