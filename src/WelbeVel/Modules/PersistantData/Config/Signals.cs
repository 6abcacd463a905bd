/*
 * Signal types for the persistent-data module. Each generic argument is a value carried by a
 * dispatch, such as an amount of currency or experience.
 */
using strange.extensions.signal.impl;

namespace WelbeVel.Modules.PersistantData.Config
{
    public class LoadPersistantDataSignal : Signal
    {

    }

    public class SubstractCurrencySignal : Signal<int>
    {

    }

    public class AddCurrencySignal : Signal<int>
    {

    }

    public class ReceivePersistantData : Signal<int, int>
    {

    }

    public class CurrencyChangedSignal : Signal<int>
    {

    }

    public class ExperienceChangedSignal : Signal<int>
    {

    }
}
