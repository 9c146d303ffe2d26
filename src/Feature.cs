/// <summary>
/// Groups systems under Entitas.Systems; neither constructor adds anything of its own.
/// </summary>
public class Feature : Entitas.Systems {

    public Feature(string name) {
    }

    public Feature() {
    }
}
