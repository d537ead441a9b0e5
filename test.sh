#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under mono (needs DISPLAY, e.g. Xvfb).
set -eu
cd "$(dirname "$0")"
dotnet build tests/lanmelor.Tests
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
# Settings that the tests save go to a throw-away home, not the user's own.
HOME="$(mktemp -d)" MONO_BROWSER_ENGINE=webkit mono "$runner" tests/lanmelor.Tests/bin/Debug/net48/lanmelor.Tests.dll -parallel none -noshadow
