/*
 * Declares the handler signature for save events carrying IETSaveEventArgs.
 */
using ArcMapAddin1.Events;

namespace IntegratedErosionToolkit
{
    public delegate void IETSaveHandler(object sender, IETSaveEventArgs e);
}
