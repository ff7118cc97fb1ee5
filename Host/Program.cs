// The start: builds the named scene (Title by default), then runs the typed commands of
// standard input until it ends.
public static class Program
{
    public static void Main(string[] args)
    {
        Commands.Start(args.Length > 0 ? args[0] : "Title");
        string line;
        while ((line = System.Console.ReadLine()) != null) Commands.Run(line);
    }
}
