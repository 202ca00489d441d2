#!/usr/bin/env bash
# Builds the site and both stand-ins, starts the SQL Server stand-in on PowerInfoBank.db (kept between starts),
# then the web host, and prints the address of the main menu. Ctrl-C stops both.
set -e
cd "$(dirname "$0")"
for project in src/PowerInfoBank.csproj stubs/SqlServer/SqlServer.csproj stubs/WebServer/WebServer.csproj; do
    dotnet build -v q --nologo "$project"
done
dotnet stubs/SqlServer/bin/SqlServer.dll 1433 PowerInfoBank.db db/PowerInfoBank.sql &
trap 'kill $!' EXIT
port=${PORT:-8080}
echo "Open http://127.0.0.1:$port/Menupage.aspx"
MONO_PATH=stubs/WebServer/bin mono stubs/WebServer/bin/WebServer.exe src "$port"
