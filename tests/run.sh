#!/bin/bash
# Builds and starts the site through run.sh, then asks the page over HTTP as a user would.
cd "$(dirname "$0")/.." && ./run.sh > /dev/null || exit 1
mariadb pos -e "REPLACE INTO formatparam VALUES (2, '#,##0.000')"
site=http://127.0.0.1:8080 jar=$(mktemp) pass=0 fail=0
check() {
    if [ "$2" = "$3" ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL $1: [$2], wanted [$3]"; fi
}
count() { curl -s -b $jar "$site/Inventory/DataXML/StockCountData.aspx?action=calculateCountAmount&$1" "${@:2}"; }
signIn() { curl -s -c $jar "$site/Login.aspx?StaffID=1&LangID=$1" > /dev/null; }
check "not signed in" "$(count 'countAmount=7&summaryAmount=5' -w '%{http_code} %{redirect_url}' -o /dev/null)" "302 $site/Login.aspx"
signIn 1
check "over" "$(count 'countAmount=7&summaryAmount=5')" '{"countAmount":"7.00", "diffAmount":"+2.00"}'
check "negative" "$(count 'countAmount=-3&summaryAmount=5')" "{\"countAmount\":\"0.00\", \"diffAmount\":\"<span style='color:red;'>-5.00</span>\"}"
check "equal" "$(count 'countAmount=5&summaryAmount=5')" '{"countAmount":"5.00", "diffAmount":""}'
check "bad summary" "$(count 'countAmount=4&summaryAmount=x')" '{"countAmount":"4.00", "diffAmount":"+4.00"}'
signIn 2
check "language 2" "$(count 'countAmount=1234.5&summaryAmount=1234.5')" '{"countAmount":"1,234.500", "diffAmount":""}'
echo "$pass passed, $fail failed"
[ $fail = 0 ]
