/*
 * Implements AppStateClient with methods that always throw NotImplementedException, each carrying
 * the message passed to the constructor, so loading or updating a slot never reaches the listener.
 */
namespace GooglePlayGames.Native
{
    using System;
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.OurUtils;

    internal class UnsupportedAppStateClient : AppStateClient
    {
        private readonly string mMessage;

        internal UnsupportedAppStateClient(string message)
        {
            this.mMessage = Misc.CheckNotNull(message);
        }

        public void LoadState(int slot, OnStateLoadedListener listener)
        {
            throw new NotImplementedException(this.mMessage);
        }

        public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener)
        {
            throw new NotImplementedException(this.mMessage);
        }
    }
}
