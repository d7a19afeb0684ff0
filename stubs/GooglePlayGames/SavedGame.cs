// Stand-in for the Google Play Games plugin's saved games (GooglePlayGames.BasicApi.SavedGame): blobs kept in memory for the run.
using System;
using UnityEngine;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SavedGameRequestStatus
    {
        Success = 1,
        AuthenticationError = -3
    }

    public enum ConflictResolutionStrategy
    {
        UseLongestPlaytime
    }

    public interface ISavedGameMetadata
    {
        string Filename { get; }
    }

    // The description and cover image are not kept: nothing reads them back.
    public struct SavedGameMetadataUpdate
    {
        public struct Builder
        {
            public Builder WithUpdatedDescription(string description) { return this; }
            public Builder WithUpdatedPngCoverImage(byte[] newPngCoverImage) { return this; }
            public SavedGameMetadataUpdate Build() { return new SavedGameMetadataUpdate(); }
        }
    }

    public interface ISavedGameClient
    {
        void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
        void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
    }

    class SavedGameMetadata : ISavedGameMetadata
    {
        public string Filename { get; set; }
    }

    /// <summary>The cloud: each named blob is kept in PlayGamesPlatform.SavedGames; answers come on the next frame.</summary>
    class SavedGameClient : ISavedGameClient
    {
        readonly PlayGamesPlatform platform;

        internal SavedGameClient(PlayGamesPlatform platform) { this.platform = platform; }

        public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            // The source and resolutionStrategy arguments are ignored: with one blob per name
            // there is never a conflict to resolve, unlike the real cloud.
            bool ok = platform.IsAuthenticated();
            ISavedGameMetadata meta = ok ? new SavedGameMetadata { Filename = filename } : null;
            DeviceCallbacks.Later(() => callback(ok ? SavedGameRequestStatus.Success : SavedGameRequestStatus.AuthenticationError, meta));
        }

        public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            string name = metadata.Filename;
            // Always reports Success and never checks sign-in, whereas the real client can fail,
            // for example when offline.
            PlayGamesPlatform.SavedGames[name] = updatedBinaryData == null ? new byte[0] : (byte[])updatedBinaryData.Clone();
            Debug.Log("GPGS: saved game " + name + " committed (" + PlayGamesPlatform.SavedGames[name].Length + " bytes)");
            ISavedGameMetadata closed = new SavedGameMetadata { Filename = name };
            DeviceCallbacks.Later(() => callback(SavedGameRequestStatus.Success, closed));
        }

        public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
        {
            // A file never written reads as empty, as a freshly opened snapshot does.
            byte[] blob;
            byte[] data = PlayGamesPlatform.SavedGames.TryGetValue(metadata.Filename, out blob) ? (byte[])blob.Clone() : new byte[0];
            DeviceCallbacks.Later(() => completedCallback(SavedGameRequestStatus.Success, data));
        }
    }
}
