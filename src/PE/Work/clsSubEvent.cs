/*
 * Declares delegates for editor form unload and activation, each passing a clsWork, and two
 * parameterless before-save and after-save delegates.
 */
namespace PE.Work
{
    public delegate void EventHandlerEditorFormUnload(clsWork p_work);
    public delegate void EventHandlerEditorFormActive(clsWork p_work);
    public delegate void EventHandlerBeforeSave();
    public delegate void EventHandlerAfterSave();
}
