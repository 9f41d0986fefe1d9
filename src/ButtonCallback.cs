using UnityEngine;

// Class that defines an interface for objects that can be attached to buttons.
//
// A use case for this is when we want to add an effect to a button, and that effect changes based on the context of the app.
// e.g. we click the "locker" button, and then any locker that is available will play an effect. This interface allows
// the developer to use a single script that can be attached to multiple lockers, and each one will do exactly the same thing.
//
public abstract class ButtonCallback : MonoBehaviour
{
    public abstract void button_up( GameObject touched_object );
}
