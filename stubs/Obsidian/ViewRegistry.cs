// Stand-in for taldario.Obsidian (MVVM library): an interaction is shown by the view registered for its type, in a modal window.

using System;
using System.Collections.Generic;
using taldario.Obsidian.Interaction;

namespace taldario.Obsidian.Helper
{
    public static class ViewRegistry
    {
        /// <summary>Makes a view of a registered type; the program may hand in its own (e.g. its container).</summary>
        public static Func<Type, object> ViewFactory { get; set; } = Activator.CreateInstance;

        private static readonly Dictionary<Type, (Type View, WindowOptions Options)> Registrations = new Dictionary<Type, (Type, WindowOptions)>();

        public static void RegisterInteraction(Type interactionType, Type viewType, WindowOptions windowOptions = null)
        {
            Registrations[interactionType] = (viewType, windowOptions ?? new WindowOptions());
        }

        internal static (Type View, WindowOptions Options) GetRegistration(Type interactionType)
        {
            if (!Registrations.TryGetValue(interactionType, out var registration))
                throw new InvalidOperationException("No view is registered for the interaction " + interactionType.Name);
            return registration;
        }
    }
}
