#:project ../src/pelvofen.WordsSegmentation.csproj
// Prints the resolved language, then each token of the text decoded from GetTokenData with its forms.
// Usage: dotnet run example/Example.cs -- "text" [language]
using System;
using pelvofen.WordsSegmentation;

Segmenter segmenter = new Segmenter(args.Length > 1 ? args[1] : "en-US");
Console.WriteLine(segmenter.ResolvedLanguage);
object[] data = segmenter.GetTokenData(args[0]);
string[] texts = (string[])data[0];
int[] numbers = (int[])data[1];
for (int t = 0, n = 0; n < numbers.Length; n += 3) {
    Console.WriteLine($"{texts[t++]} at {numbers[n]}, length {numbers[n + 1]}");
    for (int forms = numbers[n + 2]; forms > 0; forms--, n += 2) {
        Console.WriteLine($"  {texts[t++]} ({texts[t++]}) at {numbers[n + 3]}, length {numbers[n + 4]}");
    }
}
