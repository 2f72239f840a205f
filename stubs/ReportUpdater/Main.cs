// Substitut de la DLL de reports de NORVOLIO, que és fora del projecte: C_ReportUpdater en crida
// Main.Update. Els reports reals no són a l'abast; només escriu una línia que diu que s'ha executat.
namespace ReportUpdater
{
    public class Main
    {
        public void Update()
        {
            System.Console.WriteLine("ReportUpdater (substitut): Update executat.");
        }
    }
}
