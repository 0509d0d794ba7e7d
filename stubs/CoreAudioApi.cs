// 替身（stand-in）：代替 Windows 的音频设备（Core Audio）。所有 MMDevice 共用一个主音量；
// 设置音量时按顺序在另一线程发出 OnVolumeNotification；不静音；没有播放，所以峰值为 0。
using System.Threading.Tasks;

namespace CoreAudioApi
{
    public enum EDataFlow { eRender }

    public enum ERole { eMultimedia }

    public delegate void AudioEndpointVolumeNotificationDelegate(AudioVolumeNotificationData data);

    public class AudioVolumeNotificationData
    {
        public AudioVolumeNotificationData(float masterVolume)
        {
            MasterVolume = masterVolume;
        }

        public float MasterVolume { get; private set; }
    }

    public class AudioEndpointVolume
    {
        private static readonly object sync = new object();
        private static float masterVolume = 0.5f;
        private static AudioEndpointVolumeNotificationDelegate notification;
        private static Task delivery = Task.FromResult(0);

        public event AudioEndpointVolumeNotificationDelegate OnVolumeNotification
        {
            add { lock (sync) notification += value; }
            remove { lock (sync) notification -= value; }
        }

        public float MasterVolumeLevelScalar
        {
            get { return masterVolume; }
            set
            {
                lock (sync)
                {
                    masterVolume = value;
                    AudioEndpointVolumeNotificationDelegate handlers = notification;
                    if (handlers == null)
                        return;
                    var data = new AudioVolumeNotificationData(value);
                    // 按设置的先后顺序通知
                    delivery = delivery.ContinueWith(_ =>
                    {
                        // 与COM回调一样，接收方的异常不会传回设备
                        foreach (AudioEndpointVolumeNotificationDelegate handler in handlers.GetInvocationList())
                        {
                            try { handler(data); } catch { }
                        }
                    });
                }
            }
        }

        public bool Mute
        {
            // Always false here, whereas the real property reports the device's current mute
            // state.
            get { return false; }
        }
    }

    public class AudioMeterInformation
    {
        public float MasterPeakValue
        {
            // Always 0 here, whereas the real meter reports the peak level of the audio that is
            // playing.
            get { return 0; }
        }

        public float[] PeakValues
        {
            get { return new float[2]; }
        }
    }

    public class MMDevice
    {
        public AudioEndpointVolume AudioEndpointVolume { get; } = new AudioEndpointVolume();
        public AudioMeterInformation AudioMeterInformation { get; } = new AudioMeterInformation();
    }

    public class MMDeviceEnumerator
    {
        public MMDevice GetDefaultAudioEndpoint(EDataFlow dataFlow, ERole role)
        {
            return new MMDevice();
        }
    }
}
