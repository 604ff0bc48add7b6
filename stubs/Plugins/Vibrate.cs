/*
 * Stand-in for the vibration plugin (Xam.Plugins.Vibrate), which is a device and is not served
 * here. Only the member ClosePlacePage calls; it prints what it was asked to do.
 */
using System;
using Plugin.Vibrate.Abstractions;

namespace Plugin.Vibrate.Abstractions
{
    public interface IVibrate
    {
        void Vibration(int milliseconds);
    }
}

namespace Plugin.Vibrate
{
    public class VibrateStandIn : IVibrate
    {
        public void Vibration(int milliseconds)
        {
            Console.WriteLine($"[вибрация {milliseconds} мс]");
        }
    }

    public static class CrossVibrate
    {
        public static IVibrate Current { get; } = new VibrateStandIn();
    }
}
