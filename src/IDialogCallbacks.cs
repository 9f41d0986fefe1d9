/*
 * Lifecycle hooks a dialog implements: receiving parameters, create and destroy, enable and
 * disable, and a before and after step for showing, covering, uncovering and hiding.
 */
using System.Collections.Generic;

public interface IDialogCallbacks
{
    void on_parameters(Dictionary<DialogParamType, object> param_list);

    void on_create();
    void on_destroy();

    void on_enable();
    void on_disable();

    void on_showing();
    void on_shown();
    void on_covering();
    void on_covered();
    void on_uncovering();
    void on_uncovered();
    void on_hiding();
    void on_hidden();
}
