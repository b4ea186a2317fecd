#!/usr/bin/env bash
# Stand-in for what Windows and the program's installer would have made, then a start.
#   bash stubs/install/run.sh dock [autostart|updatefinish|HotSpot|Media|Community|Game|Read|LifeNet]
#   bash stubs/install/run.sh messagecenter [autostart|setupfinish]
# It builds, lays out an installed folder ($MELNEVO_INSTALL_DIR, default ~/MelneVo: the dock with
# its data and the sample widgets of stubs/install/WidgetStore, the message center under
# messagecenter/), writes the registry values the programs read into Mono's registry (the
# screen's AppliedDPI, and the program's machine key), starts static file servers on this
# machine (the widget store at 127.0.0.1:8060, the stand-in feed and update package of
# stubs/feed at 127.0.0.1:8061) and starts the program under the current display.
set -euo pipefail
cd "$(dirname "$0")/../.."
program=$1; shift
install=${MELNEVO_INSTALL_DIR:-$HOME/MelneVo}
feed=${TMPDIR:-/tmp}/melnevo-feed

dotnet build MelneVo.slnx -v q -nologo > /dev/null
mkdir -p "$install/messagecenter" "$feed"
cp -r MelneVo/bin/Debug/net48/. "$install/"
cp -r stubs/install/WidgetStore stubs/install/WidgetGallery.xml stubs/install/WidgetLayout.xml "$install/"
for widget in "$install"/WidgetStore/*/; do cp art/placeholder.png "$widget/icon.png"; done
cp -r MelneVo.MessageCenter/bin/Debug/net48/. "$install/messagecenter/"

csharp -e '
Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Control Panel\Desktop\WindowMetrics").SetValue("AppliedDPI", 96);
var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\MelneVo");
key.SetValue("InstallDir", "'"$install"'");
key.SetValue("Version", "2.5.0.1");
key.SetValue("PackageVer", "2.5");
key.SetValue("DisplayName", "MelneVo");
key.SetValue("DisplayVersion", "2.5");
key.Close();'

sed "s/@PUBDATE@/$(LC_ALL=C date -u '+%a, %d %b %Y %H:%M:%S GMT')/" stubs/feed/melnevo.rss > "$feed/melnevo.rss"
(cd stubs/feed/melnevo-2.6 && python3 -m zipfile -c "$feed/melnevo-2.6.zip" *)
serve() { # port folder
    if ! (exec 3<>"/dev/tcp/127.0.0.1/$1") 2> /dev/null; then
        python3 -m http.server "$1" --bind 127.0.0.1 --directory "$2" > /dev/null 2>&1 &
        sleep 1
    fi
}
serve 8060 "$install/WidgetStore"
serve 8061 "$feed"

export MONO_IOMAP=all
case $program in
    dock) cd "$install" && exec mono MelneVo.exe "$@" ;;
    messagecenter) cd "$install/messagecenter" && exec mono MelneVo.MessageCenter.exe "$@" ;;
esac
