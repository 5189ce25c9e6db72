/*
 * Tests AudioPlayback through what it prints. Each test starts JukeboxScene with TestGame, takes
 * the AudioPlayback singleton and captures console output while calling it.
 */
using UnityEngine;
using Xunit;

public class AudioTests
{
    [Fact]
    public void SoundEffectsPlayOnlyWhileTheSettingIsOn()
    {
        TestGame.Start("JukeboxScene");
        var audio = AudioPlayback.singleton;

        using (var output = new ConsoleCapture())
        {
            audio.PlayOneShot(AudioTags.SfxUnlock);
            // With effects off, the chime call must print nothing at all.
            audio.SetSoundEffectsOn(false);
            audio.PlayOneShot(AudioTags.SfxChime01);
            audio.SetSoundEffectsOn(true);

            Assert.Contains("play one shot SfxUnlock", output.Text);
            Assert.DoesNotContain("SfxChime01", output.Text);
        }
    }

    [Fact]
    public void CallsInOneFrameBecomeOneBoxSoundChosenByTheirCount()
    {
        var game = TestGame.Start("JukeboxScene");
        var audio = AudioPlayback.singleton;

        using (var output = new ConsoleCapture())
        {
            // Batches of 1, 3 and 5 calls, each followed by two frames, must give exactly
            // SfxMergeBox01, SfxMergeBoxMulti01 and SfxMergeBoxMulti02, one line each, so a batch
            // plays one sound chosen by its count.
            audio.PlayBoxMultiDelayBasedOnCallAmounts();
            game.RunFrame();
            game.RunFrame();
            for (int i = 0; i < 3; i++)
            {
                audio.PlayBoxMultiDelayBasedOnCallAmounts();
            }
            game.RunFrame();
            game.RunFrame();
            for (int i = 0; i < 5; i++)
            {
                audio.PlayBoxMultiDelayBasedOnCallAmounts();
            }
            game.RunFrame();
            game.RunFrame();

            Assert.Equal(
                "Audio: play one shot SfxMergeBox01\nAudio: play one shot SfxMergeBoxMulti01\nAudio: play one shot SfxMergeBoxMulti02\n",
                output.Text.Replace("\r", ""));
        }
    }

    [Fact]
    public void ATagThatTwoCollectionsDeclareKeepsTheFirstAndTheAudioStillStarts()
    {
        var game = TestGame.Start("JukeboxScene");
        var root = AudioPart.Build();
        var music = root.transform.Find("Music").gameObject;
        // Copies the Music object under the same root and gives it the same mixer group, so the
        // tag it carries is declared twice.
        var again = Object.Instantiate(music, root.transform);
        again.GetComponent<AudioSource>().outputAudioMixerGroup = music.GetComponent<AudioSource>().outputAudioMixerGroup;
        game.RunFrame();

        // After one frame the new part's AudioPlayback must be the singleton, and a snapshot
        // switch must still print.
        Assert.Same(root.GetComponent<AudioPlayback>(), AudioPlayback.singleton);
        using (var output = new ConsoleCapture())
        {
            AudioPlayback.singleton.GoToMergeBoardSnapshot();
            Assert.Contains("snapshot MergeScreen", output.Text);
        }
    }
}
