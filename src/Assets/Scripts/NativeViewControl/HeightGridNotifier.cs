/*
 * Keeps companion components in step. Each LateUpdate asks a FlowOnPlaneParticleFactory on this
 * object to refit its particle paths, and each enable asks a MeshHeightDeformer to deform the
 * mesh.
 */
using UnityEngine;

public class HeightGridNotifier : MonoBehaviour {
    MeshHeightDeformer deformer;
    FlowOnPlaneParticleFactory particleFactory;
    
    void Start () {
        deformer = GetComponent<MeshHeightDeformer>();
        particleFactory = GetComponent<FlowOnPlaneParticleFactory>();
    }
    
    void LateUpdate () {
        // LateUpdate runs after Update, so the paths use the mesh as deformed that frame.
        if (particleFactory != null) { 
            particleFactory.SendMessage("UpdateParticlesMovingRange");
        }
    }

    void OnEnable () {
        // OnEnable can run before Start, so the deformer is looked up here too.
        if (deformer == null) {
            deformer = GetComponent<MeshHeightDeformer>();
        }
        if (deformer != null) {
            deformer.SendMessage("Deform");
        }
    }
}
