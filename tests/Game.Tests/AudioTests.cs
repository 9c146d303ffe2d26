/*
 * Checks audio output by reading the lines the audio source writes to the console, and checks that
 * muting is saved across restarts.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class AudioTests
{
    [Fact]
    public void PlaysOneShotsOnceAFrameAndMusic()
    {
        var log = new StringWriter();
        var o = Console.Out;
        // The console is captured before App.Start, so lines written during start-up come first in
        // the log.
        Console.SetOut(log);
        try
        {
            var c = App.Start();
            var t = c.config.theme;
            void Play(AudioClip a, float v = 1)
            {
                var e = c.audio.CreateEntity();
                e.AddAudio(a);
                if (v < 1) e.AddVolume(v);
            }
            // Two identical clips in one frame must give a single PlayOneShot; a volume is only
            // added below 1.
            Play(t.ButtonSound);
            Play(t.ButtonSound);
            Play(t.PlayerCoinSound, .5f);
            EngineHost.RunFrame();
            Play(t.ButtonSound);
            // Replacing the music with a clip plays it; replacing it with null makes the next
            // frame log Stop.
            c.audio.ReplaceMusic(t.PlayerFitSound);
            EngineHost.RunFrame();
            c.audio.ReplaceMusic(null);
            EngineHost.RunFrame();
            c.audio.RemoveMusic();
            c.audio.isMuted = true;
            Play(t.ButtonSound);
            EngineHost.RunFrame();
            // Substring(12) drops the "AudioSource." prefix and Trim removes a trailing \r; the
            // muted frame adds nothing after Stop.
            Assert.Equal(new[]
            {
                "Play: Music", "PlayOneShot: ButtonSound volume 1", "PlayOneShot: PlayerCoinSound volume 0.5",
                "Play: PlayerFitSound", "PlayOneShot: ButtonSound volume 1", "Stop"
            }, log.ToString().Split('\n').Where(x => x.StartsWith("AudioSource.")).Select(x => x.Substring(12).Trim()));
        }
        finally { Console.SetOut(o); }
    }

    [Fact]
    public void MuteIsSavedAndApplied()
    {
        var c = App.Start();
        App.ClickSetting("SoundButton");
        // The mute flag reaches the audio source only after a frame.
        EngineHost.RunFrame();
        Assert.True(c.audio.audioSource.Value.mute);
        c = App.Restart();
        Assert.True(c.audio.isMuted);
        Assert.True(c.audio.audioSource.Value.mute);
        c.audio.isMuted = false;
        EngineHost.RunFrame();
        Assert.False(c.audio.audioSource.Value.mute);
        Assert.False(App.Restart().audio.isMuted);
    }
}
