/*
 * Creates game entities that describe a view to be shown under the app or game canvas. Only Asset,
 * Parent and Pooled are set here; the view itself is built later by the system that reacts to
 * Asset.
 */
using Entitas;

public static class ViewContextsExtension
{
    public static GameEntity CreateAppCanvasView(this Contexts contexts, string assetName, bool isPooled = false)
    {
        // This assumes the app canvas entity already exists and has its view.
        return contexts.CreateCanvasView(assetName, contexts.game.appCanvasEntity.view.Value, isPooled);
    }
    
    public static GameEntity CreateGameCanvasView(this Contexts contexts, string assetName, bool isPooled = false)
    {
        return contexts.CreateCanvasView(assetName, contexts.game.gameCanvasEntity.view.Value, isPooled);
    }

    private static GameEntity CreateCanvasView(this Contexts contexts, string assetName, IView parent, bool isPooled)
    {
        var entity = contexts.game.CreateEntity();
        entity.AddAsset(assetName);
        entity.AddParent(parent);
        entity.isPooled = isPooled;
        return entity;
    }
}
