# Run settings shared by test.sh and run.sh (see README): culture, backslash paths, no telemetry.
export LANG=en_US.UTF-8
export MONO_IOMAP=all
export DOTNET_CLI_TELEMETRY_OPTOUT=1
export DOTNET_NOLOGO=1

# Windows folders and fonts through settings (design.md). The OCR data folder is found through the
# variable CommonProgramFiles(x86), which bash can't export: programs start as `env "$ZV_COMMONX86_VAR" ...`.
ZV_COMMONX86=/usr/local/share/ZalvoVel/CommonProgramFilesX86
ZV_COMMONX86_VAR="CommonProgramFiles(x86)=$ZV_COMMONX86"
# Links Debian's tessdata into …/GalviVel/VsOCR/tessdata, the DejaVu fonts into Mono's fonts folder
# (~/.fonts), and names them in Mono's registry under the Windows font names (Arial, Times New Roman, Courier New).
zv_windows_setup() {
  local tess dv=/usr/share/fonts/truetype/dejavu
  tess=$(ls -d /usr/share/tesseract-ocr/*/tessdata 2>/dev/null | head -1)
  mkdir -p "$ZV_COMMONX86/GalviVel/VsOCR" "$HOME/.fonts"
  [ -n "$tess" ] && ln -sfn "$tess" "$ZV_COMMONX86/GalviVel/VsOCR/tessdata"
  # The OCR language list (Tesseract.GetLanguages): code=English name/German name, for the installed tessdata.
  printf 'eng=English/Englisch\ndeu=German/Deutsch\n' > "$ZV_COMMONX86/GalviVel/VsOCR/languages.dat"
  for f in "$dv"/DejaVuSans*.ttf "$dv"/DejaVuSerif*.ttf; do ln -sf "$f" "$HOME/.fonts/"; done
  csharp -e 'using (var k = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts")) {
    foreach (var m in new[] { "Arial=DejaVuSans", "Times New Roman=DejaVuSerif", "Courier New=DejaVuSansMono", "DejaVu Sans=DejaVuSans" }) {
      var p = m.Split((char)61); bool serif = p[1] == "DejaVuSerif";
      k.SetValue(p[0] + " (TrueType)", p[1] + ".ttf");
      k.SetValue(p[0] + " Bold (TrueType)", p[1] + "-Bold.ttf");
      k.SetValue(p[0] + " Italic (TrueType)", p[1] + (serif ? "-Italic.ttf" : "-Oblique.ttf"));
      k.SetValue(p[0] + " Bold Italic (TrueType)", p[1] + (serif ? "-BoldItalic.ttf" : "-BoldOblique.ttf"));
    } }' >/dev/null
}
