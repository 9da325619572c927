/*
 * Flattens an event into the top-level Registration fields and adds the hardware id from
 * ErrorMonitor and an optional Meta.
 */
using Dravaza.CAT.Factory;
using Dravaza.CAT.Model;

using AppEvent = Dravaza.CAT.Model.Event;

namespace Dravaza.CAT.Factory
{
    public static class Registration
    {
        public static Model.Registration Generate(string app, string version, string id, AppEvent eventModel, Model.Meta meta = null)
        {
            return new Model.Registration()
            {
                app_id = app,
                app_version = version,
                hw_id = ErrorMonitor.HardwareId,
                instance_id = id,            
                event_type = eventModel.Name,
                event_subtype = eventModel.Action,
                event_time = eventModel.Time,
                event_hash = eventModel.HashCode.ToString(),
                meta = meta
            };
        }
    }
}
