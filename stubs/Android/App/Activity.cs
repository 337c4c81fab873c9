// Stand-in for Android.App.Activity (Android host): lifecycle called by the host, layout, views and the UI thread.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public class Activity : Context
    {
        readonly List<View> addedViews = new List<View>();
        readonly WindowManagerImpl windowManager = new WindowManagerImpl(800, 480);

        // The root view set by SetContentView; the host lays it out once it knows the screen size.
        public View ContentView { get; private set; }

        public IWindowManager WindowManager => windowManager;

        // Host-facing: the screen size DefaultDisplay.GetSize reports (800 x 480 unless set).
        public void SetScreenSize(int width, int height)
        {
            windowManager.DefaultDisplay.SetSize(width, height);
        }

        // Host-facing lifecycle: the host calls these in Android's order.
        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
        public void PerformResume() => OnResume();
        public void PerformPause() => OnPause();
        public void PerformStop() => OnStop();
        public void PerformRestart() => OnRestart();
        public void PerformDestroy() => OnDestroy();

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnRestart() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

        public void SetContentView(int layoutResId)
        {
            ContentView = LayoutInflation.Inflate(this, layoutResId);
        }

        public void AddContentView(View view, ViewGroup.LayoutParams @params)
        {
            if (view == null)
                throw new ArgumentNullException(nameof(view));
            view.LayoutParameters = @params;
            addedViews.Add(view);
        }

        public View FindViewById(int id)
        {
            View found = Find(ContentView, id);
            for (int i = 0; found == null && i < addedViews.Count; i++)
                found = Find(addedViews[i], id);
            return found;
        }

        // The host runs everything on one thread, its loop, which is the UI thread: the action runs at once.
        public void RunOnUiThread(Action action)
        {
            action();
        }

        static View Find(View view, int id)
        {
            if (view == null)
                return null;
            if (view.Id == id)
                return view;
            if (view is ViewGroup group)
            {
                foreach (View child in group.Children)
                {
                    View found = Find(child, id);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }
    }
}
