// Stands in for the feedback server: DeviceListener.SendFeedbackMessage posts the player's feedback form
// (app_id, type, contact, content...) to /feedback/report; each form is kept here.
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace GameServerStub
{
    public partial class GameServer
    {
        /// <summary>Every feedback form received, its fields by name.</summary>
        public readonly List<Dictionary<string, string>> Feedbacks = new List<Dictionary<string, string>>();

        private JsonObject Feedback(string body)
        {
            Request form = new Request();
            ParseFields(form, body);
            lock (Lock)
            {
                Log.Add("feedback");
                Feedbacks.Add(form.Query);
            }
            return Reply(-1, 0, null);
        }
    }
}
